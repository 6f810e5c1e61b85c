/*
 * Spawns effect prefabs at world points with no rotation, through a static Instance that Awake
 * sets, so callers must wait until this component has woken.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour
{
	public static EffectManager Instance
	{
		get
		{
			return instance;
		}
	}

	private void Awake()
	{
		instance = this;
	}

	public void EffectDie(Vector3 point)
	{
		Instantiate(effectDie, point, Quaternion.identity);
	}

	public void EffectExplosion(Vector3 point)
	{
		Instantiate(effectExplosion, point, Quaternion.identity);
	}

	public void EffectDestroy(Vector3 point)
	{
		Instantiate(effectDestroy, point, Quaternion.identity);
	}

	public void EffectStars(Vector3 point, int count)
	{
		// Each pass spawns another copy at the same point, so zero or a negative count spawns
		// nothing.
		for (int i = 0; i < count; i++)
		{
			Instantiate(effectStars, point, Quaternion.identity);
		}
	}

	private static EffectManager instance;

	public GameObject effectDie;

	public GameObject effectExplosion;

	public GameObject effectDestroy;

	public GameObject effectStars;

	public Material materialDamage;
}
