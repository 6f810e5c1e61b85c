using UnityEngine;

/// <summary>
/// Implements IDamageable, so any code holding an IDamageable can damage the shark, kill it or read
/// its ItemInfo without knowing its type.
/// </summary>
public class Shark : MonoBehaviour, IDamageable
{
	public float speed;

	public float newPointDelay;

	public float minY;

	public float maxY;

	public float maxRadius;

	private Vector3 targetPoint;

	private float moveTimer;

	public float health;

	public float damage;

	public ItemInfo itemInfo;

	public Transform enemy;

	public bool isAttackMode;

	private float enemyCheckTimer;

	private float enemyCheckDelay;

	private float notAttackTimer;

	private void Update()
	{
	}

	private void Attack()
	{
	}

	private void Move()
	{
	}

	private Vector3 GetRndPoint()
	{
		return default(Vector3);
	}

	public void Init()
	{
	}

	private bool CheckEnemy()
	{
		bool foundTarget = false;
		return foundTarget; 
	}

	// Defined in IDamageable
	public void Damage(float damage)
	{
	}

	// Defined in IDamageable
	public void Die()
	{
	}

	// Defined in IDamageable
	public ItemInfo GetItemInfo()
	{
		return null;
	}
}
