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
	}

	private void Update()
	{
	}
}
