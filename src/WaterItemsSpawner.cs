using UnityEngine;

public class WaterItemsSpawner : MonoBehaviour
{
	public float delay;

	public float delayRndRange;

	public float radMin;

	public float radMax;

	public GameObject[] gos;

	private float timer;

	private void Update()
	{
	}

	private bool Timer()
	{
		return default(bool);
	}

	private void Spawn(Vector3 point)
	{
	}

	/// <summary>
	/// Takes its radii as parameters, so callers may pass bounds other than radMin and radMax.
	/// </summary>
	private Vector3 GetSpawnPoint(float radiusMin, float radiusMax)
	{
		return default(Vector3);
	}

	private Vector3 GetDV(Vector3 vecFrom, Vector3 vecTo)
	{
		return default(Vector3);
	}
}
