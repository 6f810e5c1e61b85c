using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The player: its vitals and additional weapons, what it does with the input, and what hurts it.
/// The action and fire buttons act once per press.
/// </summary>
public class PlayerBehavior : MonoBehaviour, IDamageable
{
    public static PlayerBehavior instance;
    public PlayerVitals vitals;
    public ItemInfo itemInfo;
    public float maxHealth = 100f;
    public float actionDistance = 3f;
    public List<AdditionalWeapon> additionalWeapons;
    private bool actionHeld;
    private bool fireHeld;

    private void Awake()
    {
        instance = this;
        HealthFill();
    }

    private void Update()
    {
        GameInputManager input = GameInputManager.Instance;
        if (vitals.health > 0f && input.ActionButton && !actionHeld)
            Action();
        if (vitals.health > 0f && input.FireButton && !fireHeld)
            Fire();
        actionHeld = input.ActionButton;
        fireHeld = input.FireButton;
    }

    /// <summary>
    /// Activates the interactable in front of the camera, or collects the collectable there.
    /// </summary>
    private void Action()
    {
        Transform cam = Camera.main.transform;
        RaycastHit hit;
        if (!Physics.Raycast(cam.position, cam.forward, out hit, actionDistance))
            return;
        IInteractable interactable = hit.collider.GetComponentInParent<IInteractable>();
        ICollectable collectable = hit.collider.GetComponentInParent<ICollectable>();
        if (interactable != null)
            interactable.Activate();
        else if (collectable != null)
            Collect(collectable.Collect());
    }

    private void Collect(Item item)
    {
        if (item.InventoryItem == InventoryItem.ITEM_16_STAR)
        {
            vitals.stars++;
            UIManager.Instance.effects.BounceStars();
        }
        Inventory.Instance.Add(item.InventoryItem, true);
    }

    /// <summary>
    /// Uses the active instrument; the inventory's item of its key wears with each use.
    /// </summary>
    private void Fire()
    {
        IInstrument instrument = GetComponentInChildren<IInstrument>();
        if (instrument == null || !instrument.Use())
            return;
        SoundManager.Instance.PlaySndPlayerActionInst();
        InventoryElement element = Inventory.Instance.items.Find(e => e.item.InventoryItem.ToString() == instrument.GetKey());
        if (element == null)
            return;
        element.item.Use();
        if (element.item.IsDestroy())
            Inventory.Instance.Remove(element.item, true);
    }

    public void Damage(float damage)
    {
        if (vitals.health <= 0f)
            return;
        vitals.health -= damage;
        UIManager.Instance.effects.DamageEffect();
        UIManager.Instance.effects.BounceHealth();
        SoundManager.Instance.PlaySndPlayerHurt();
        if (vitals.health <= 0f)
            Die();
    }

    public void Die()
    {
        vitals.health = 0f;
        GameController.Instance.DeathSaveOverride();
        UIManager.Instance.dieMenu.Open(true);
    }

    public ItemInfo GetItemInfo()
    {
        itemInfo.health = vitals.health;
        return itemInfo;
    }

    public void HealthFill()
    {
        vitals.health = maxHealth;
    }

    public void RestartGame()
    {
        HealthFill();
    }

    /// <summary>
    /// One character a slot of every additional weapon, 1 for taken.
    /// </summary>
    public string GetIsExistString()
    {
        StringBuilder sb = new StringBuilder();
        foreach (AdditionalWeapon aw in additionalWeapons)
            foreach (bool isExist in aw.isExist)
                sb.Append(isExist ? '1' : '0');
        return sb.ToString();
    }
}
