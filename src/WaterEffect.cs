/*
 * Every 0.05 seconds, sets the material's _PosY to fresh Perlin noise, making a ripple.
 */
using UnityEngine;
public class WaterEffect : MonoBehaviour
{
    private float speed;
    private float timer;
    private float amount;
    private MeshRenderer mr;
    private Vector3 pos;
    private int matID;
    private void Awake()
    {
        mr = GetComponent<MeshRenderer>();
        speed = 0.05f;
        amount = 0.2f;
        matID = Shader.PropertyToID("_PosY");
    }

    private void Update()
    {
        timer -= Time.deltaTime;

        if (timer < 0f)
        {
            // The old value feeds the next sample, and amount scales the result to about 0 to 0.2.
            mr.material.SetFloat(matID, Mathf.PerlinNoise(mr.material.GetFloat(matID), timer) * amount);
            timer = speed;
        }
    }
}
