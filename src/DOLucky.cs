/*
 * A lucky block that is destroyed once its health runs out. On death it scatters random droppable
 * blocks, plays effects and sound, and reports itself to the OneBlockManager if it carries a
 * OneBlock.
 */
using System.Collections.Generic;
using UnityEngine;
public class DOLucky : MonoBehaviour, IDamageable
{
    public int itemCounts;
    public float health;
    public void Damage(float damage)
    {
        // This guard keeps Die from running twice.
        if (health <= 0f)
            return;
        health -= damage;
        if (health <= 0f)
            Die();
    }

    public void Die()
    {
        GetRandomBlocks(itemCounts);
        EffectManager.Instance.EffectStars(transform.position, itemCounts);
        SoundManager.Instance.PlaySound(GlobalSound.SND_BROKE);
        if (GetComponent<OneBlock>() != null)
            OneBlockManager.Instance.AddInventoryItemOneBlock(InventoryItem.BLOCK_19_LUCKY);
        Destroy(gameObject);
    }

    public ItemInfo GetItemInfo()
    {
        return new ItemInfo { inventoryItem = InventoryItem.BLOCK_19_LUCKY, health = health };
    }

    /// <summary>
    /// Drops count blocks, each of a random BLOCK kind of the catalogue that has a drop prefab.
    /// </summary>
    public void GetRandomBlocks(int count)
    {
        // With count above zero, the catalogue needs at least one matching item, or the index
        // below fails.
        List<Item> blocks = ItemManager.Instance.itemsList.items.FindAll(item => item.itemType == InventoryItemType.BLOCK && item.prefabDrop != null);
        // Picks are independent, so kinds may repeat, and all the drops spawn at the same point.
        for (int i = 0; i < count; i++)
            Instantiate(blocks[Random.Range(0, blocks.Count)].prefabDrop, transform.position + Vector3.up, Quaternion.identity);
    }
}
