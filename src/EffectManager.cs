using UnityEngine;

public class EffectManager : MonoBehaviour
{
	public static EffectManager Instance
	{
		get
		{
			return null;
		}
	}

	private void Awake()
	{
	}

	public void EffectDie(Vector3 point)
	{
	}

	public void EffectExplosion(Vector3 point)
	{
	}

	public void EffectDestroy(Vector3 point)
	{
	}

	public void EffectStars(Vector3 point, int count)
	{
	}

	private static EffectManager instance;

	/// <summary>
	/// Prefabs and the damage material are public fields, so Unity serializes them and they are
	/// assigned in the Inspector.
	/// </summary>
	public GameObject effectDie;

	public GameObject effectExplosion;

	public GameObject effectDestroy;

	public GameObject effectStars;

	public Material materialDamage;
}
