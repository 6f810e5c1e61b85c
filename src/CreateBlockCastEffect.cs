/*
 * A fading colour flash: SetColor stores the colour and fade rate, and SetActive(true) shows the
 * object and lets Update fade it for one second.
 */
using UnityEngine;
public class CreateBlockCastEffect : MonoBehaviour
{
    private float speed;
    private float timer;
    private MeshRenderer renderer;
    private Color color;
    private bool isActive;
    private void Start()
    {
        renderer = GetComponent<MeshRenderer>();
    }

    public void SetColor(Color color, float speed)
    {
        this.color = color;
        this.speed = speed;
    }

    public void SetActive(bool isActive)
    {
        this.isActive = isActive;
        // Every activation restarts the one-second life.
        this.timer = 1f;
        gameObject.SetActive(isActive);
    }

    private void Update()
    {
        if (!isActive)
            return;
        timer -= Time.deltaTime;
        // Alpha drops by speed per second; with speed 1, alpha 1 reaches 0 as the timer runs out.
        color.a -= speed * Time.deltaTime;
        // Touching material gives this renderer its own material copy.
        renderer.material.color = color;
        if (timer <= 0f)
            SetActive(false);
    }
}
