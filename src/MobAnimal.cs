/*
 * An animal mob that keeps the base wandering and attack timers and copies mobState into four
 * animator bools each frame. On start it sets health to 10 and experience points to 4.
 */
using UnityEngine;

public class MobAnimal : MobWolkable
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

	private void Update()
	{
		base.Update();
		// Runs after base.Update, so the animator shows the state chosen in this same frame.
		this.Animate(this.mobState);
	}

	private void Animate(MobState animState)
	{
		// Each bool is true only when the state matches, so at most one of the four is set.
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
