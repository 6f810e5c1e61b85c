/*
 * Hand tool that pushes rigidbodies in front of it. Use casts a ray of length distance along this
 * transform's forward. An Enemy-tagged body is pushed into its surface and any other body along
 * the tool's forward, in both cases with an impulse of size force. Bodies under a vBullet are left
 * alone.
 */
using UnityEngine;

public class InstrumentHand : MonoBehaviour, IInstrument
{
    public InventoryItem inventoryItem;
    private float timer = 0f;
    public float delay = 1f;
    public float force = 1f;
    public float distance = 1f;
    private RaycastHit hit;
    public GameObject showedObject;
    public InventoryItem[] filter;
    public void Show(bool isShow)
    {
        showedObject.SetActive(isShow);
    }

    public bool Use()
    {
        bool hasHit = Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, distance);
        // Any hit outside a vBullet returns true without touching the timer, even when the hit has
        // no rigidbody. Only misses and bullet hits fall back to the cooldown.
        if (hasHit)
        {
            Rigidbody rb = hit.collider.GetComponent<Rigidbody>();
            bool isEnemy = hit.collider.CompareTag("Enemy");
            bool isBullet = false;
            if (rb != null)
            {
                vBullet bullet = hit.collider.GetComponentInParent<vBullet>();
                isBullet = bullet != null;
                if (!isBullet)
                {
                    // Negating the hit normal points the push into the surface that was struck.
                    if(isEnemy)rb.AddForce(-hit.normal * force, ForceMode.Impulse);
                    else rb.AddForce(transform.rotation * Vector3.forward * force, ForceMode.Impulse);
                }
            }
            if (!isBullet) return true;
        }
        // For example, with delay 1, a miss after the timer has run out returns true and sets the
        // timer to 1, and another miss within the next second returns false.
        if (timer <= 0)
        {
            timer = delay;
            return true;
        }
        return false;
    }

    // Update is called once per frame
    void Update()
    {
        if (timer > 0)
            timer -= Time.deltaTime;
    }

    public string GetKey()
    {
        return inventoryItem.ToString();
    }

    public float GetTimer()
    {
        return timer;
    }

    public float GetDelay()
    {
        return delay;
    }
}
