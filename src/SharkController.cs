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

	private void Update()
	{
	}

	private void Spawn()
	{
	}
}
