/*
 * Holds one chest's contents and, when activated, hands that chest to the UI chest manager and
 * opens it.
 */
using System.Collections.Generic;
using Invector.vItemManager;
using UnityEngine;

public class IOChest : MonoBehaviour, IInteractable
{
    public Chest chest;
    private void Awake()
    {
        Init();
    }
    private void Init()
    {
        // Init runs both from Awake and from SetChest, so SetChest works even before Awake. A
        // chest assigned in the Inspector is kept as it is.
        if (chest == null)
            chest = new Chest { inventoryItems = new List<InventoryItem>(), maxCount = 24 };
    }
    public void SetChest(List<InventoryItem> inventoryItems)
    {
        Init();
        if (chest.inventoryItems == null)
            chest.inventoryItems = new List<InventoryItem>();
        // Items are appended rather than replaced, so repeated calls add up.
        chest.inventoryItems.AddRange(inventoryItems);
    }
    public void Activate()
    {
        UIManager.Instance.chestManager.selectedChest = chest;
        UIManager.Instance.chestManager.OpenSelectedChest();
    }
}
