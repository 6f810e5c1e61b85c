/*
 * Melee tool that casts a ray from the main camera up to distance and sorts the hit as Enemy,
 * Bullet, StaticObject or damageable. Non-static hits that have a rigidbody turn the player toward
 * the hit point and take an impulse there. Damageable hits also take the item's usingDamage and
 * show their info in the damage panel. Hits return true right away, while misses fall back to the
 * delay cooldown.
 */
using Invector.vCharacterController;
using Invector.vItemManager;
using UnityEngine;

public class InstrumentTest1 : MonoBehaviour, IInstrument
{
    public InventoryItem inventoryItem;
    private float timer = 0f;
    public float delay = 1f;
    public float force = 1f;
    public float distance = 1f;
    private RaycastHit hit;
    public GameObject showedObject;
    public bool useMultiplierFilter = false;
    public float filterMultiplierForce = 1f;
    public InventoryItem[] filter;
    public void Show(bool isShow)
    {
        showedObject.SetActive(isShow);
    }

    public bool Use()
    {
        bool hasHit = Physics.Raycast(
            Camera.main.transform.position,
            Camera.main.transform.TransformDirection(Vector3.forward),
            out hit,
            distance);
        // A missed raycast leaves no collider, so each check tests for null first.
        bool isEnemy = hit.collider != null && hit.collider.CompareTag("Enemy");
        bool isBullet = hit.collider != null && hit.collider.CompareTag("Bullet");
        bool isStaticObject = hit.collider != null && hit.collider.CompareTag("StaticObject");
        bool isBreakBrick = hit.collider != null && hit.collider.GetComponent<IDamageable>() != null;
        // With the filter option on, any other hit counts as static: Use returns true but pushes
        // and damages nothing. A miss stays harmless here because hasHit is still checked below.
        if (useMultiplierFilter && !isEnemy && !isBullet && !isStaticObject && !isBreakBrick)
        {
            isStaticObject = true;
        }
        if (hasHit && (isEnemy || isBullet || isStaticObject || isBreakBrick))
        {
            Rigidbody rb = hit.collider.GetComponent<Rigidbody>();
            // StaticObject-tagged targets are never pushed, even when they have a rigidbody.
            if (!isStaticObject && rb != null)
            {
                vThirdPersonController playerController = GetComponentInParent<vThirdPersonController>();

                // Objects that belong to a vItem get pushed without turning the player toward
                // them.
                if (hit.collider.GetComponentInParent<vItem>() == null)
                {
                    vThirdPersonInput playerInput = playerController.GetComponentInParent<vThirdPersonInput>();
                    playerController.RotateToPoint(hit.point);
                    playerInput.RotateToPosition(hit.point);
                }
                float multipliedForce = force;
                // This compares the tool's own item with filter, not the hit object, so every hit
                // gets the same result. For example, with force 1 and a multiplier of 3, the
                // impulse is 3.
                foreach (InventoryItem ii in filter)
                {
                    if (inventoryItem == ii)
                    {
                        multipliedForce = filterMultiplierForce * force;
                        break;
                    }
                }
                // Because the impulse is applied at the hit point rather than the center, an
                // off-center hit also spins the body.
                rb.AddForceAtPosition(-hit.normal * multipliedForce, hit.point, ForceMode.Impulse);
            }
            if (isBreakBrick)
            {
                IDamageable breakObject = hit.collider.GetComponent<IDamageable>();
                // The damage amount is looked up from ItemManager by this tool's item on every
                // hit.
                breakObject.Damage(ItemManager.Instance.GetItem(inventoryItem).usingDamage);
                UIManager.Instance.damageInfo.SetInfo(breakObject.GetItemInfo());
            }
            // Hits do not touch the timer, so repeated hits are not limited by delay.
            return true;
        }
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
