/*
 * A tree that loses health with each hit and, on reaching zero, drops count copies of its prefab.
 * It then plays the destroy effect and sound, reports its kind to the OneBlockManager when it is
 * part of the one block, and removes itself.
 */
using UnityEngine;

public class DOTree : MonoBehaviour, IDamageable
{
    public float health;
    public int count;
    public GameObject prefab;
    public InventoryItem inventoryItem;
    private ItemInfo itemInfo;

    private void Start()
    {
        itemInfo = new ItemInfo { inventoryItem = inventoryItem, health = health };
    }

    public void Damage(float damage)
    {
        if (health <= 0f)
            return;
        health -= damage;
        // Keeps GetItemInfo showing the current health.
        itemInfo.health = health;
        if (health <= 0f)
            Die();
    }

    /// <summary>
    /// Drops count of its prefab around the trunk.
    /// </summary>
    public void Die()
    {
        for (int i = 0; i < count; i++)
            Instantiate(prefab, transform.position + Vector3.up * i, Quaternion.identity);
        EffectManager.Instance.EffectDestroy(transform.position);
        SoundManager.Instance.PlaySound(GlobalSound.SND_BROKE);
        if (GetComponent<OneBlock>() != null)
            OneBlockManager.Instance.AddInventoryItemOneBlock(inventoryItem);
        Destroy(gameObject);
    }
    public ItemInfo GetItemInfo()
    {
        return itemInfo;
    }
}
