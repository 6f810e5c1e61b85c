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
	}

	/// <summary>
	/// The speed and lifeTime parameters share names with the public fields, so inside this method
	/// they hide those fields.
	/// </summary>
	public void Initialize(float speed, float lifeTime, Vector3 dv)
	{
	}

	private void Update()
	{
	}
}
