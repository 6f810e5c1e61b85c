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
    }
    private void Update()
    {
    }
    /// <summary>
    /// Takes the time step as a parameter, so the caller supplies the elapsed time.
    /// </summary>
    private void Rotate(float dt)
    {
    }
}
