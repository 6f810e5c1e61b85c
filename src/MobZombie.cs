using UnityEngine;

public class MobZombie : MobWolkable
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

	/// <summary>
	/// Hides the base Update, so base.Update must be called here or state timers and hit flash
	/// stop.
	/// </summary>
	private new void Update()
	{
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
