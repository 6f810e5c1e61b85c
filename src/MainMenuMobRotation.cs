/*
 * Turns the menu model toward a new random heading every delay seconds and spins the skybox
 * steadily.
 */
using UnityEngine;
public class MainMenuMobRotation : MonoBehaviour
{
    public float speed;
    public float delay;
    private float timer;
    private Quaternion targetRotation;
    public float skySpeed;
    private float skyAngle;
    private void Start()
    {
        timer = delay;
        targetRotation = transform.rotation;
    }
    private void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0f)
        {
            timer = delay;
            targetRotation = Quaternion.Euler(0f, Random.Range(0f, 360f), 0f);
        }
        // Lerping by speed times deltaTime covers that fraction of the remaining angle each frame,
        // so turns ease out.
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, speed * Time.deltaTime);
        skyAngle += skySpeed * Time.deltaTime;
        RenderSettings.skybox.SetFloat("_Rotation", skyAngle);
    }
}
