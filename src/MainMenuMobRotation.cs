using UnityEngine;
public class MainMenuMobRotation : MonoBehaviour
{
    public float speed;
    public float delay;
    private float timer;
    private Quaternion targetRotation;
    /// <summary>
    /// Sky rotation has its own rate and its own angle in skyAngle, separate from speed.
    /// </summary>
    public float skySpeed;
    private float skyAngle;
    private void Start()
    {
    }
    private void Update()
    {
    }
}
