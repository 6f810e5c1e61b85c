/*
 * Base for walking mobs. Update runs the STAY/WALK switch, the attack cooldown, an ambient sound
 * and a damage flash. FixedUpdate picks a target point by behaviour type and walks toward it.
 * Attack, Damage and Die change state through SetState, which also rescans enemies and resets
 * timers. Start registers the mob in GameController.Instance.mobs, and DeleteFromScene removes it
 * again; Start also collects the renderers the flash needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

public abstract class MobWolkable : MonoBehaviour, IDamageable
{
	public MobState mobState { get; set; }

	private void Awake()
	{
		this._rb = base.GetComponent<Rigidbody>();
		if (this.mobState != MobState.DIE)
		{
			this.enemyList = new List<GameObject>();
			// itemInfo.enemyTag must already be set here, because Awake runs before Start.
			GameObject[] enemies = GameObject.FindGameObjectsWithTag(this.itemInfo.enemyTag);
			for (int i = 0; i < enemies.Length; i++) this.enemyList.Add(enemies[i]);
		}
	}

    public void Start()
    {
        GameController.Instance.mobs.Add(this);
        InitDamageEffect();
    }

    public void Update()
	{
		this.Sound();
		// While attacking, the move timer is frozen. When the cooldown runs out, the mob walks
		// again and this frame skips the flash handling.
		if (this.mobState == MobState.ATTACK && this.timerAttack > 0f)
		{
			this.timerAttack -= Time.deltaTime;
		}
		else if (this.mobState == MobState.ATTACK && this.timerAttack <= 0f)
		{
			this.timerAttack = 0f;
			this.SetState(MobState.WALK);
			return;
		}
		if (this.mobState != MobState.ATTACK)
		{
			if (this.mobState == MobState.STAY && this.timerMove <= 0f)
			{
				// SetState overwrites timerMove with its own jittered value; for example, entering
				// WALK with timeMove 5 gives a walk of 3 to 7 s.
				this.timerMove = this.timeStay;
				this.SetState(MobState.WALK);
			}
			else if (this.mobState == MobState.WALK && this.timerMove <= 0f)
			{
				this.timerMove = this.timeMove;
				this.SetState(MobState.STAY);
			}
			else this.timerMove -= Time.deltaTime;
		}
		if (this.damageEffectFrames > 0)
		{
			this.damageEffectFrames--;
			this.SetDamageEffect(true);
			return;
		}
		this.SetDamageEffect(false);
	}

	private void FixedUpdate()
	{
		this.Behaviour(this.behaviourType);
		if (this.mobState == MobState.WALK)
		{
			this.Move();
			this.RotateRaycast();
		}
	}

	/// <summary>
	/// Walks toward targetPoint across the ground at currentSpeed, facing it; at the target it picks
	/// a new one at random within 10 units.
	/// </summary>
	private void Move()
	{
		Vector3 direction = this.targetPoint - base.transform.position;
		direction.y = 0f;
		if (direction.magnitude < 0.1f)
		{
			this.targetPoint = base.transform.position + new Vector3(UnityEngine.Random.Range(-10f, 10f), 0f, UnityEngine.Random.Range(-10f, 10f));
			return;
		}
		base.transform.rotation = Quaternion.LookRotation(direction);
		// direction spans the whole gap, so the step never overshoots. For example, currentSpeed 2
		// with a 0.02 s step moves 0.04 units.
		base.transform.position = Vector3.MoveTowards(base.transform.position, base.transform.position + direction, this.currentSpeed * Time.deltaTime);
	}
	private void RotateRaycast()
	{
		float heightFactor = UnityEngine.Random.Range(0.5f, 0.8f);
		this.raycastPoint.z = base.transform.position.z + 0.5f;
		Vector3 from = this.raycastPoint - base.transform.position - 4f * Vector3.up;
		// The ray reaches 4 units down from raycastPoint. A zero normal counts as a miss and
		// leaves raycastPoint's height as it was; a hit sets it 1.2 to 1.92 units above the
		// ground.
		Physics.Raycast(this.raycastPoint, Vector3.down, out this.hit, 4f);
		if (this.hit.normal != Vector3.zero)
		{
			this.raycastPoint.y = this.hit.point.y + 2.4f * heightFactor;
		}
		Vector3 to = this.hit.normal - this.raycastPoint;
		base.transform.localRotation = Quaternion.Lerp(base.transform.localRotation, Quaternion.FromToRotation(from, to), this.rotSpeed);
	}

	private void Sound()
	{
		if (this.sndRnd != null)
		{
			this.soundTimer -= Time.deltaTime;
			if (this.soundTimer <= 0f)
			{
				// The first sound waits for soundTimer's inspector value; later sounds play 5 to
				// 15 s apart.
				this.soundTimer = UnityEngine.Random.Range(5f, 15f);
				this.sndRnd.Play();
			}
		}
	}

	private void DamageEffect()
	{

	}

	private void Behaviour(MobBehaviourType behType) {
		if (behType == MobBehaviourType.NORMAL)
		{
			if (this.mobState == MobState.WALK)
			{
				// FindNearPoint keeps a target that is already on the NavMesh; otherwise it moves
				// the target up to 10 units onto the NavMesh.
				this.targetPoint = this.FindNearPoint(this.targetPoint, 10f);
				return;
			}
		}
		else if (behType == MobBehaviourType.AGRESSIVE)
		{
			GameObject[] enemies = GameObject.FindGameObjectsWithTag(this.itemInfo.enemyTag);
			// Only enemies closer than 100 units count, and with none the targetPoint stays as it
			// was. The +4 in y does not matter, since Move flattens direction.
			float nearestDist = 100f;
			for (int i = 0; i < enemies.Length; i++)
			{
				float magnitude = (enemies[i].transform.position - transform.position).magnitude;
				if (magnitude < nearestDist)
				{
					this.targetPoint = enemies[i].transform.position + Vector3.up * 4f;
					nearestDist = magnitude;
				}
			}
		}
	}

	private Vector3 FindNearPoint(Vector3 point, float dist)
	{
		// Tries the point itself first, then random offsets in a ±dist cube until NavMesh is
		// found; after 30 misses the point itself is kept.
		Vector3 result = point;
		NavMeshHit navMeshHit;
		int tries = 0;
		while (!NavMesh.SamplePosition(result, out navMeshHit, 1f, -1) && ++tries <= 30) result = point + new Vector3(UnityEngine.Random.Range(-dist, dist), UnityEngine.Random.Range(-dist, dist), UnityEngine.Random.Range(-dist, dist));
		return tries > 30 ? point : result;
	}

	private void FindNearEnemy()
	{
		if (this.enemyList.Count > 0)
		{
			GameObject nearestEnemy = this.enemyList[0];
			// With no enemy inside seeDist, the first list entry is still chosen. For example,
			// enemies at 30 and 50 with seeDist 20 give the one at index 0.
			float nearestDist = this.seeDist;
			Vector3 position = base.transform.position;
			for (int i = 0; i < this.enemyList.Count; i++)
			{
				float magnitude = (this.enemyList[i].transform.position - position).magnitude;
				if (magnitude < nearestDist)
				{
					nearestEnemy = this.enemyList[i];
					nearestDist = magnitude;
				}
			}
			this.targetGameObject = nearestEnemy;
		}
	}

	public void SetEnemyList(List<GameObject> enemies)
	{
		// Null rebuilds the list from every object tagged enemyTag; either way the nearest target
		// is recomputed.
		this.enemyList = enemies ?? new List<GameObject>(GameObject.FindGameObjectsWithTag(this.itemInfo.enemyTag));
		this.FindNearEnemy();
	}

	/// <summary>
	/// Hits the target once when it stands within attackDist; the next hit waits for timeAttack.
	/// </summary>
	public void Attack()
	{
		if (this.mobState == MobState.ATTACK || this.mobState == MobState.DIE || this.targetGameObject == null) return;
		if ((this.targetGameObject.transform.position - base.transform.position).magnitude > this.attackDist) return;
		IDamageable damageable = this.targetGameObject.GetComponent<IDamageable>();
		if (damageable != null) damageable.Damage(this.attackForce);
		// The mob enters ATTACK even if the target has no IDamageable, so the cooldown still
		// applies.
		this.SetState(MobState.ATTACK);
		this.timerAttack = this.timeAttack;
	}

	public void SetState(MobState newState) {
		if (newState == MobState.WALK || newState == MobState.STAY)
		{
			// Only WALK and STAY get a new move timer and an enemy scan; ATTACK and DIE just set
			// the state. For example, timeStay 1 gives −1 to 3 s, and any timer at or below 0
			// switches state on the next Update.
			timerMove = ((newState == MobState.WALK) ? timeMove : timeStay) + UnityEngine.Random.Range(-2f, 2f);
			SetEnemyList(null);
			if (newState == MobState.WALK)
			{
				timerAttack = 0f;
				SetDamageEffect(false);
			}
		}
		mobState = newState;
	}

	public void Damage(float damage)
	{
		// Hits on a dead mob or a disabled component are ignored. A hit that leaves health above
		// 0, even one of 0 damage, starts a fresh 50-frame flash.
		if (mobState != MobState.DIE && base.enabled)
		{
			this.itemInfo.health -= damage;
			if (this.itemInfo.health <= 0f)
			{
				SetDamageEffect(false);
				Die();
				return;
			}
			damageEffectFrames = 50;
		}
	}

	public void Die()
	{
		if (mobState == MobState.DIE) return;

		this.timerAttack = 0f;
		SetDamageEffect(false);
		this.DropPrefabs();
		this.SetState(MobState.DIE);
		if (useDestroyDelay)
		{
			// Invoke finds the method by name, so renaming DeleteFromScene would break the delayed
			// removal.
			Invoke("DeleteFromScene", 5f);
		}
		else DeleteFromScene();
	}

	public void DeleteFromScene()
	{
		GameController.Instance.mobs.Remove(this);
		// The GameObject is handed to deleteList rather than destroyed here, while any child
		// BlockViasualizer is destroyed at once.
		GameController.Instance.deleteList.Add(base.gameObject);
		BlockViasualizer blockVisualizer = base.GetComponentInChildren<BlockViasualizer>();
		if (blockVisualizer != null) UnityEngine.Object.Destroy(blockVisualizer.gameObject);
	}

	public ItemInfo GetItemInfo()
	{
		return this.itemInfo;
    }

	private void InitDamageEffect() {
        // dmgMs keeps each renderer's own material, read through .material, which gives that
        // renderer its own instance; SetDamageEffect(false) restores from it.
        dmgMs = new List<Material>();
        dmgRs = new List<MeshRenderer>();
        AddDmgChilds(base.transform);
        damageEffectFramesMax = 100;
    }

	private void AddDmgChilds(Transform t)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			this.AddDmgChilds(t.GetChild(i));
			MeshRenderer meshRenderer = t.GetChild(i).GetComponent<MeshRenderer>();
			if (meshRenderer != null)
			{
				this.dmgMs.Add(meshRenderer.material);
				this.dmgRs.Add(meshRenderer);
			}
		}
	}

	private void SetDamageEffect(bool isOn)
	{
		if (dmgMs != null)
		{
			if (isOn)
			{
				// While flashing, every collected renderer shares the first renderer's material,
				// whose alpha moves 20% toward 1 each frame: 0, 0.2, 0.36, about 0.49. This
				// indexes the first renderer, so at least one must exist.
				Material sharedMaterial = this.dmgRs[0].sharedMaterial;
				float alpha = this.dmgMs[0].GetFloat("_Alpha");
				alpha = Mathf.Lerp(alpha, 1f, 0.2f);
				sharedMaterial.SetFloat("_Alpha", alpha);
				for (int i = 0; i < dmgMs.Count; i++)
				{
					dmgRs[i].sharedMaterial = sharedMaterial;
				}
				return;
			}
			for (int j = 0; j < this.dmgMs.Count; j++)
			{
				this.dmgRs[j].sharedMaterial = this.dmgMs[j];
			}
			// The flash was raised on the first one, so its alpha goes back to 0.
			if (this.dmgMs.Count > 0) this.dmgMs[0].SetFloat("_Alpha", 0f);
		}
	}

	private void DropPrefabs()
	{
		if (this.droppedGOs == null) return;
		for (int i = 0; i < this.droppedGOs.Length; i++)
        {
            UnityEngine.Object.Instantiate<GameObject>(droppedGOs[i], transform.position, Quaternion.identity);
		}
	}

	[Header("Info")]
	public ItemInfo itemInfo;

	public MobBehaviourType behaviourType;

	public float timeMove;

	public float timeStay;

	public float timeAttack;

	public float currentSpeed;

	public float seeDist;

	public float attackDist;

	public float attackForce;

	public bool useDestroyDelay;

	public bool useDamageEffect;

	public GameObject[] droppedGOs;

	public AudioSource sndRnd;

	public float soundTimer;

    private MobState _mobState;

	private bool isDie;

	private RaycastHit hit;

	private Vector3 targetPoint;

	private GameObject targetGameObject;

	private float timerMove;

	private float timerAttack;

	private List<GameObject> enemyList;

	private int damageEffectFrames;

	private int damageEffectFramesMax;

	private List<Material> dmgMs;

	private List<MeshRenderer> dmgRs;

	private Rigidbody _rb;

	public float rotateAngle;

	private Vector3 raycastPoint;

	private float rotSpeed;

	private Quaternion _qEnemy;
}
