using UnityEngine;

/// <summary>
/// Public fields are serialized and set in the Inspector. The private timers are not serialized and
/// start at zero on each new component.
/// </summary>
public class SharkController : MonoBehaviour
{
	public float respawnDelay;

	private float respawnTimer;

	public float checkDelay;

	private float checkTimer;

	public GameObject sharkPrefab;

	public Transform parent;

	/// <summary>
	/// Every checkDelay looks for a live shark under parent; after respawnDelay without one, spawns
	/// a new one.
	/// </summary>
	private void Update()
	{
		respawnTimer += Time.deltaTime;
		checkTimer -= Time.deltaTime;
		if (checkTimer > 0f)
			return;
		checkTimer = checkDelay;
		if (parent.GetComponentInChildren<Shark>() != null)
			respawnTimer = 0f;
		else if (respawnTimer >= respawnDelay)
		{
			respawnTimer = 0f;
			Spawn();
		}
	}

	private void Spawn()
	{
		GameObject shark = Instantiate(sharkPrefab, parent);
		shark.GetComponent<Shark>().Init();
	}
}
