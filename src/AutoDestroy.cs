/*
 * Destroys its GameObject after the public time, counted down each frame.
 */
using UnityEngine;
public class AutoDestroy : MonoBehaviour
{
    public float time;

    private void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0f)
            Destroy(gameObject);
    }
}
