using UnityEngine;

public class OneBlockTut3 : MonoBehaviour
{
	private float t;

	private float speed;

	/// <summary>
	/// Private and not serialized, so it cannot be set in the Inspector and starts null.
	/// </summary>
	private MeshRenderer mr;

	private void Awake()
	{
		mr = GetComponent<MeshRenderer>();
		speed = 2f;
	}

	/// <summary>
	/// Fades the material in and out, once a second at speed 2.
	/// </summary>
	private void Update()
	{
		t += Time.deltaTime * speed;
		Color color = mr.material.color;
		color.a = Mathf.PingPong(t, 1f);
		mr.material.color = color;
	}
}
