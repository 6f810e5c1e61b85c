/*
 * Gives a hand a small idle sway from Perlin noise around its rest position. Animate plays its
 * Animation clip.
 */
using UnityEngine;
public class PlayerHandBlob : MonoBehaviour
{
    public Transform hand;
    public float speed;
    public Animation anim;
    private float seed;
    private Vector3 startPosition;
    private Vector3 offset;
    private void Start()
    {
        startPosition = hand.localPosition;
        // A random start makes separate instances sway out of step.
        seed = Random.Range(0f, 100f);
    }

    private void Update()
    {
        Tick(Time.deltaTime);
    }

    public void Tick(float delta)
    {
        // Sways the hand a little around its start, faster with speed.
        seed += delta * speed;
        // Perlin values lie near 0 to 1, so each axis moves about ±0.025 from the rest position.
        offset = new Vector3(Mathf.PerlinNoise(seed, 0.5f) - 0.5f, Mathf.PerlinNoise(0.5f, seed) - 0.5f, 0f) * 0.05f;
        hand.localPosition = startPosition + offset;
    }

    public void Animate()
    {
        anim.Play();
    }
}
