using UnityEngine;
public class Sky : MonoBehaviour
{
    public Transform skyAnchor;
    public float seed;
    private float skySpeed;
    private float skyAngle;
    /// <summary>
    /// LateUpdate runs after every Update, so the sky is set last each frame.
    /// </summary>
    private void LateUpdate()
    {
        SkyBoxRotation();
    }

    private void SkyBoxRotation()
    {
    }

    public void RotateSky(float deltaTime)
    {
    }

    public void SetSeed(float newSeed)
    {
    }
}
