using UnityEngine;

public class WaterItem : MonoBehaviour
{
	public float speed;

	public float lifeTime;

	public float angle;

	public float offsetY;

	private Vector3 dv;

	private void Start()
	{
		angle = Random.Range(0f, 2f * Mathf.PI);
	}

	/// <summary>
	/// The speed and lifeTime parameters share names with the public fields, so inside this method
	/// they hide those fields.
	/// </summary>
	public void Initialize(float speed, float lifeTime, Vector3 dv)
	{
		this.speed = speed;
		this.lifeTime = lifeTime;
		this.dv = dv;
	}

	/// <summary>
	/// Drifts along dv at speed, bobbing around offsetY, and goes when lifeTime runs out.
	/// </summary>
	private void Update()
	{
		angle += Time.deltaTime;
		Vector3 position = transform.position + dv * speed * Time.deltaTime;
		position.y = offsetY + Mathf.Sin(angle) * 0.05f;
		transform.position = position;
		lifeTime -= Time.deltaTime;
		if (lifeTime <= 0f)
			Destroy(gameObject);
	}
}
