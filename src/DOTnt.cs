/*
 * A TNT block: any damage lights a fuse that counts down the public timer while the child mesh
 * pulses. When the timer reaches zero, it explodes, damaging every other IDamageable in range by
 * distance, and then destroys itself. The amount of damage is ignored. Its ItemInfo records only
 * the health the block started with.
 */
using System.Collections.Generic;
using UnityEngine;
public class DOTnt : MonoBehaviour, IDamageable
{
    public float health;
    public float timer;
    public bool dieTrigger;
    private Vector3 localScale;
    private Transform child;
    private ItemInfo itemInfo;

    private void Start()
    {
        // Pulsing scales the first child, so a TNT prefab needs a child.
        child = transform.GetChild(0);
        localScale = child.localScale;
        itemInfo = new ItemInfo { inventoryItem = InventoryItem.ITEM_07_TNT, health = health };
    }

    /// <summary>
    /// Any damage lights the fuse.
    /// </summary>
    public void Damage(float damage)
    {
        dieTrigger = true;
    }

    private void Update()
    {
        DieTrigger();
    }

    private void DieTrigger()
    {
        if (dieTrigger)
        {
            // The fuse burns down while the block pulses.
            timer -= Time.deltaTime;
            // |sin| is between 0 and 1, so the child scales between 1 and 1.2 times its rest size.
            child.localScale = localScale * (1f + 0.2f * Mathf.Abs(Mathf.Sin(timer * 10f)));
            if (timer <= 0f)
                Die();
        }
    }

    public void Die()
    {
        // Clearing the flag stops the pulse in case Update runs before the deferred Destroy.
        dieTrigger = false;
        Explode(3f, 50f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Every other IDamageable within radius takes maxDamage, less with its distance, none at the
    /// radius.
    /// </summary>
    public void Explode(float radius, float maxDamage)
    {
        EffectManager.Instance.EffectExplosion(transform.position);
        List<IDamageable> damaged = new List<IDamageable>();
        foreach (Collider collider in Physics.OverlapSphere(transform.position, radius))
        {
            // GetComponentInParent also checks the collider's own object, and the list below keeps
            // an object with several colliders from being hit more than once.
            IDamageable damageable = collider.GetComponentInParent<IDamageable>();
            if (damageable == null || ReferenceEquals(damageable, this) || damaged.Contains(damageable))
                continue;
            damaged.Add(damageable);
            // Distance goes to the collider's transform: at radius 3, maxDamage 50 and distance
            // 1.5, the damage is 50 × 0.5 = 25.
            float distance = Vector3.Distance(transform.position, collider.transform.position);
            damageable.Damage(maxDamage * (1f - Mathf.Clamp01(distance / radius)));
        }
    }

    public ItemInfo GetItemInfo()
    {
        return itemInfo;
    }
}
