/*
 * Turns the sky anchor about Y. SetSeed picks a speed and start angle from a seed, RotateSky
 * advances the angle, and LateUpdate applies it.
 */
using UnityEngine;
public class Sky : MonoBehaviour
{
    public Transform skyAnchor;
    public float seed;
    private float skySpeed;
    private float skyAngle;
    private void LateUpdate()
    {
        SkyBoxRotation();
    }

    private void Start()
    {
        SetSeed(seed);
    }

    private void SkyBoxRotation()
    {
        skyAnchor.localRotation = Quaternion.Euler(0f, skyAngle, 0f);
    }

    public void RotateSky(float deltaTime)
    {
        // The angle moves only when RotateSky is called; LateUpdate merely applies it.
        skyAngle += skySpeed * deltaTime;
    }

    /// <summary>
    /// The same seed always gives the same speed and start angle.
    /// </summary>
    public void SetSeed(float newSeed)
    {
        seed = newSeed;
        // Speed lies roughly between 0.5 and 1.5 degrees per second.
        skySpeed = 0.5f + Mathf.PerlinNoise(seed * 0.37f + 0.5f, 0.5f);
        // Seed 3 gives 412.5, wrapped to 52.5 degrees.
        skyAngle = Mathf.Repeat(seed * 137.5f, 360f);
    }
}
