/*
 * A bat hovers near its spawn point. Every delay seconds it picks a random target within maxDist
 * on each axis and glides there with a faint sine bob, keeping its world height between 0.5 and 1.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class MobBat : MonoBehaviour
{
	private void Start()
	{
		// Each bat draws its own bob frequency, bob amplitude, retarget delay, smoothing time and
		// range.
		this.seed = UnityEngine.Random.Range(5f, 9f);
		this.amp = UnityEngine.Random.Range(0.001f, 0.002f);
		this.delay = UnityEngine.Random.Range(1f, 2f);
		this.speed = UnityEngine.Random.Range(0.008f, 0.01f);
		this.maxDist = UnityEngine.Random.Range(1f, 1.5f);
		this.startPoint = this.targetPoint = base.transform.position;
	}

	private void Update()
	{
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, Quaternion.LookRotation((this.targetPoint - this.startPoint).normalized), 0.0075f);
		// The goal reduces to targetPoint plus the bob. With a smoothing time of 0.008 to 0.01 s,
		// the bat closes most of the gap within a few frames.
		Vector3 position = Vector3.SmoothDamp(base.transform.position, 
			this.startPoint + (this.targetPoint - this.startPoint) 
			+ Vector3.up * Mathf.Sin(Time.time * this.seed) * this.amp, 
			ref this.velocity, this.speed);
		// The clamp is on world height, not height relative to startPoint.
		position.y = Mathf.Clamp(position.y, 0.5f, 1f);
		base.transform.position = position;
		this.timer += Time.deltaTime;
		// FindTargetPoint resets timer, so a new target is picked once per delay.
		if (this.timer >= this.delay) this.FindTargetPoint();
	}

	private void FindTargetPoint()
	{
		Vector3 point = new Vector3(UnityEngine.Random.Range(-this.maxDist, this.maxDist), UnityEngine.Random.Range(-this.maxDist, this.maxDist), 
			UnityEngine.Random.Range(-this.maxDist, this.maxDist));
		point += this.startPoint;
		NavMeshHit navMeshHit;
		// Exits on a hit or after 30 misses, when no NavMesh lies within about maxDist + 1 of
		// startPoint and the last point drawn is kept; -1 accepts all areas.
		int tries = 0;
		while (!NavMesh.SamplePosition(point, out navMeshHit, 1f, -1) && ++tries <= 30) point = this.startPoint + new Vector3(UnityEngine.Random.Range(-this.maxDist, this.maxDist), 
			UnityEngine.Random.Range(-this.maxDist, this.maxDist), UnityEngine.Random.Range(-this.maxDist, this.maxDist));
		// The drawn point becomes the target, not navMeshHit.position; Update clamps its height
		// anyway.
		this.targetPoint = point;
		this.timer = 0f;
	}

    private Vector3 startPoint;
    private Vector3 targetPoint;
    private Vector3 velocity;
	private RaycastHit hit;
    private float seed;
    private float amp;
    private float speed;
    private float timer;
    private float delay;
    private float maxDist;
}
