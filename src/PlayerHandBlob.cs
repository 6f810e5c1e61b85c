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
    }

    private void Update()
    {

    }

    /// <summary>
    /// Tick takes an explicit delta, so callers can drive it from outside Update.
    /// </summary>
    public void Tick(float delta)
    {
    }

    public void Animate()
    {
    }
}
