using UnityEngine;

public class MobSkeleton : MobWolkable
{
	private void Start()
	{
		base.Start();
		// Full-path hashes, matching AnimatorStateInfo.fullPathHash.
		this.hashWalk = Animator.StringToHash("Base Layer.Walk");
		this.hashAttack = Animator.StringToHash("Base Layer.Attack");
		this.hashDie = Animator.StringToHash("Base Layer.Die");
		this.itemInfo.hitPoints = 10f;
		this.itemInfo.experiencePoints = 4f;
		this.animator.SetBool("idle", true);
	}

	private void FindEnemies()
	{
	}

	private void Update()
	{
		// Base Update runs state timers and hit flash before this mob looks for enemies.
		base.Update();
		this.FindEnemies();
	}

	private void Animate(MobState animState)
	{
	}

	public Animator animator;
    private AnimatorStateInfo animStateInfo;
    private int hashWalk;
    private int hashAttack;
    private int hashDie;
}
