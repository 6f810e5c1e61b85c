using UnityEngine;
/// <summary>
/// Damageable block whose public itemCounts and health are set per instance in the Inspector.
/// </summary>
public class DOLucky : MonoBehaviour, IDamageable
{
    public int itemCounts;
    public float health;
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

    public void GetRandomBlocks(int count)
    {
       
    }
}
