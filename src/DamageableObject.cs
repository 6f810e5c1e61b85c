using UnityEngine;
/// <summary>
/// GetItemInfo returns null, so callers of this IDamageable must accept a null ItemInfo.
/// </summary>
public class DamageableObject : MonoBehaviour, IDamageable
{
    public float health;
    public GameObject prefab;
    public InventoryItem inventoryItem;
    private ItemInfo itemInfo;
    private void Start()
    {
    }

    public void Damage(float damage)
    {
    }
    public void Die()
    {
    }
    public ItemInfo GetItemInfo()
    {
        return null;
    }
}
