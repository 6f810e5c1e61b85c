/*
 * A shark that roams random points around its parent and chases the enemy transform whenever it is
 * within maxRadius, checked once per enemyCheckDelay. Init must run first: it sets the one-second
 * check interval and the first roaming point. In attack mode it bites when closer than 1.5 units,
 * then roams for three seconds before chasing again. Damage lowers health, mirrors it into
 * itemInfo and calls Die at zero, which plays an effect and destroys the object.
 */
using UnityEngine;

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
		enemyCheckTimer -= Time.deltaTime;
		// Before Init, enemyCheckDelay is zero, so this check would run every frame.
		if (enemyCheckTimer <= 0f)
		{
			enemyCheckTimer = enemyCheckDelay;
			isAttackMode = CheckEnemy();
		}
		if (isAttackMode)
			Attack();
		else
			Move();
	}

	/// <summary>
	/// Swims at the enemy and bites it when close; after a bite it swims about for notAttackTimer.
	/// </summary>
	private void Attack()
	{
		if (notAttackTimer > 0f)
		{
			notAttackTimer -= Time.deltaTime;
			Move();
			return;
		}
		Vector3 direction = enemy.position - transform.position;
		if (direction != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(direction);
		transform.position = Vector3.MoveTowards(transform.position, enemy.position, speed * Time.deltaTime);
		// The direction was measured before this frame's step, so the bite distance uses the old
		// position.
		if (direction.magnitude < 1.5f)
		{
			enemy.GetComponentInParent<IDamageable>().Damage(damage);
			notAttackTimer = 3f;
		}
	}

	private void Move()
	{
		moveTimer -= Time.deltaTime;
		if (moveTimer <= 0f)
		{
			moveTimer = newPointDelay;
			targetPoint = GetRndPoint();
		}
		Vector3 direction = targetPoint - transform.position;
		if (direction != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(direction);
		transform.position = Vector3.MoveTowards(transform.position, targetPoint, speed * Time.deltaTime);
	}

	/// <summary>
	/// A point within maxRadius of the parent across, between minY and maxY in height.
	/// </summary>
	private Vector3 GetRndPoint()
	{
		// The circle lies in XZ: p.y becomes the z offset, and height is picked separately.
		Vector2 p = Random.insideUnitCircle * maxRadius;
		Vector3 center = transform.parent.position;
		return new Vector3(center.x + p.x, Random.Range(minY, maxY), center.z + p.y);
	}

	public void Init()
	{
		enemyCheckDelay = 1f;
		moveTimer = newPointDelay;
		targetPoint = GetRndPoint();
	}

	private bool CheckEnemy()
	{
		bool foundTarget = false;
		if (enemy != null)
			foundTarget = Vector3.Distance(enemy.position, transform.position) <= maxRadius;
		return foundTarget; 
	}

	// Defined in IDamageable
	public void Damage(float damage)
	{
		// Once dead, further hits are ignored, so Die cannot run twice.
		if (health <= 0f)
			return;
		health -= damage;
		itemInfo.health = health;
		if (health <= 0f)
			Die();
	}

	// Defined in IDamageable
	public void Die()
	{
		EffectManager.Instance.EffectDie(transform.position);
		Destroy(gameObject);
	}

	// Defined in IDamageable
	public ItemInfo GetItemInfo()
	{
		return itemInfo;
	}
}
