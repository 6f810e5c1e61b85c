/*
 * Drifts the menu camera between random points near its starting position while keeping it aimed
 * at the world origin.
 */
using UnityEngine;
public class MainMenuCameraMove : MonoBehaviour
{
    private Vector3 startPosition;
    private Vector3 targetPoint;
    private float targetPointDist;
    private float timer;
    private float speed;
    private void Start()
    {
        startPosition = transform.position;
        speed = 0.5f;
        targetPointDist = 2f;
        PickTarget();
    }
    private void Update()
    {
        Rotate(Time.deltaTime);
    }
    private void PickTarget()
    {
        // Offsets span ±2 on x and z but only ±1 on y. At 0.5 units per second a point 2 units
        // away takes 4 s, so the 10 s timer only cuts off longer trips.
        targetPoint = startPosition + new Vector3(Random.Range(-targetPointDist, targetPointDist), Random.Range(-targetPointDist, targetPointDist) * 0.5f, Random.Range(-targetPointDist, targetPointDist));
        timer = 10f;
    }
    private void Rotate(float dt)
    {
        // Drifts toward the target while looking at the scene's centre.
        timer -= dt;
        transform.position = Vector3.MoveTowards(transform.position, targetPoint, speed * dt);
        transform.LookAt(Vector3.zero);
        if (timer <= 0f || transform.position == targetPoint)
            PickTarget();
    }
}
