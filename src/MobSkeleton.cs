/*
 * A skeleton mob that wanders on the base timers. Every frame it rescans for tagged enemies,
 * attacks the nearest one in reach, and mirrors mobState into four animator bools.
 */
using UnityEngine;

public class MobSkeleton : MobWolkable
{
	private void Start()
	{
		base.Start();
		this.hashWalk = Animator.StringToHash("Base Layer.Walk");
		this.hashAttack = Animator.StringToHash("Base Layer.Attack");
		this.hashDie = Animator.StringToHash("Base Layer.Die");
		this.itemInfo.health = 10f;
		this.itemInfo.experiencePoints = 4f;
		this.animator.SetBool("idle", true);
	}

	/// <summary>
	/// Targets the nearest enemy and attacks it when it is near.
	/// </summary>
	private void FindEnemies()
	{
		// Passing null makes SetEnemyList query the scene by enemyTag again and pick the nearest
		// target. Attack then checks the range and cooldown itself.
		this.SetEnemyList(null);
		this.Attack();
	}

	private void Update()
	{
		base.Update();
		// When a cooldown ends, base.Update sets WALK first, so the next hit can start in that
		// same frame.
		this.FindEnemies();
		this.Animate(this.mobState);
	}

	private void Animate(MobState animState)
	{
		this.animator.SetBool("idle", animState == MobState.STAY);
		this.animator.SetBool("walk", animState == MobState.WALK);
		this.animator.SetBool("attack", animState == MobState.ATTACK);
		this.animator.SetBool("die", animState == MobState.DIE);
	}

	public Animator animator;
    private AnimatorStateInfo animStateInfo;
    private int hashWalk;
    private int hashAttack;
    private int hashDie;
}
