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
     
    }

    public void Damage(float damage)
    {
        
    }

    private void Update()
    {
        // Checked every frame, so setting dieTrigger from anywhere takes effect on the next
        // Update, not at once.
        DieTrigger();
    }

    private void DieTrigger()
    {
        if (dieTrigger)
        {
         
        }
    }

    public void Die()
    {
      
    }

    public void Explode(float radius, float maxDamage)
    {
     
    }

    public ItemInfo GetItemInfo()
    {
        return null;
    }
}
