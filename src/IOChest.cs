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
        if (chest == null)
            chest = new Chest();
    }
    public void SetChest(List<InventoryItem> inventoryItems)
    {
        Init();
        if (chest.chestInventoryItems == null)
            chest.chestInventoryItems = new List<InventoryItem>();
        chest.chestInventoryItems.AddRange(inventoryItems);
    }
    public void Activate()
    {
        ChestUI.ins.chest = chest;
        ChestUI.ins.ShowChest();
    }
}
