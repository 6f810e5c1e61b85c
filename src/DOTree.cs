using UnityEngine;

/// <summary>
/// IDamageable whose health, count, prefab and inventoryItem are public fields edited in the
/// Inspector.
/// </summary>
public class DOTree : MonoBehaviour, IDamageable
{
    public float health;
    public int count;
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
