using UnityEngine;
/// <summary>
/// GetItemInfo returns the block's kind and health, built in Start.
/// </summary>
public class DamageableObject : MonoBehaviour, IDamageable
{
    public float health;
    public GameObject prefab;
    public InventoryItem inventoryItem;
    private ItemInfo itemInfo;
    private void Start()
    {
        itemInfo = new ItemInfo { inventoryItem = inventoryItem, health = health };
    }

    /// <summary>
    /// Damage after death does nothing.
    /// </summary>
    public void Damage(float damage)
    {
        if (health <= 0f)
            return;
        health -= damage;
        itemInfo.health = health;
        if (health <= 0f)
            Die();
    }
    /// <summary>
    /// Drops its prefab just above itself; a block of the one block hands its kind on to the OneBlockManager.
    /// </summary>
    public void Die()
    {
        Instantiate(prefab, transform.position + Vector3.up, Quaternion.identity);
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
