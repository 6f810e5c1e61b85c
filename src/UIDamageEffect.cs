/*
 * Flashes its own object for a quarter second. Activate enables it and resets timer. Update, which
 * Unity runs only while the object is active, disables it once timer reaches duration.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDamageEffect : MonoBehaviour
{
    
    private float timer = 0;
    private float duration = 0.25f;
    private float alpha = 0.2f;

    public Image image;

    bool isActivate;

    private void Update()
    {
        if (timer < duration)
        {
            timer += Time.deltaTime;
        }
        else if (isActivate)
        {
            Deactivate();
        }
    }
    public void Activate()
    {
        isActivate = true;
        gameObject.SetActive(true);
        timer = 0;
    }
    public void Deactivate()
    {
        isActivate = false;
        gameObject.SetActive(false);
    }
}
