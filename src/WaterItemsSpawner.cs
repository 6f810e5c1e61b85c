/*
 * Every delay, give or take delayRndRange, spawns a random prefab from gos on a ring between
 * radMin and radMax around the spawner. Each spawned item is sent drifting flat toward the
 * spawner's centre.
 */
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
		if (Timer())
			Spawn(GetSpawnPoint(radMin, radMax));
	}

	/// <summary>
	/// True once every delay, give or take delayRndRange.
	/// </summary>
	private bool Timer()
	{
		timer -= Time.deltaTime;
		if (timer > 0f)
			return false;
		// With delay 5 and delayRndRange 1 the next spawn comes after 4 to 6 seconds; timer starts
		// at zero, so the first frame spawns.
		timer = delay + Random.Range(-delayRndRange, delayRndRange);
		return true;
	}

	private void Spawn(Vector3 point)
	{
		GameObject go = Instantiate(gos[Random.Range(0, gos.Length)], point, Quaternion.identity);
		WaterItem waterItem = go.GetComponent<WaterItem>();
		// Speed and lifetime stay the prefab's own; only the direction is set.
		waterItem.Initialize(waterItem.speed, waterItem.lifeTime, GetDV(point, transform.position));
	}

	private Vector3 GetSpawnPoint(float radiusMin, float radiusMax)
	{
		float angle = Random.Range(0f, 2f * Mathf.PI);
		float radius = Random.Range(radiusMin, radiusMax);
		return transform.position + new Vector3(Mathf.Cos(angle) * radius, 0f, Mathf.Sin(angle) * radius);
	}

	/// <summary>
	/// The direction across from vecFrom toward vecTo, of length 1.
	/// </summary>
	private Vector3 GetDV(Vector3 vecFrom, Vector3 vecTo)
	{
		Vector3 dv = vecTo - vecFrom;
		dv.y = 0f;
		return dv.normalized;
	}
}
