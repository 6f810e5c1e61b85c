using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's items. Stockable kinds stack in one element with a count; any other kind takes an
/// element of its own, so each tool wears on its own.
/// </summary>
public class Inventory : MonoBehaviour
{
    public static Inventory Instance
    {
        get { return _instance; }
    }
    private static Inventory _instance;
    public List<InventoryElement> items;

    private void Awake()
    {
        _instance = this;
    }

    public void Add(InventoryItem inventoryItem, bool isShowMsg)
    {
        InventoryElement element = items.Find(e => e.item.isStockable && e.item.InventoryItem == inventoryItem);
        if (element == null)
            items.Add(new InventoryElement(inventoryItem));
        else
            element.count++;
        if (isShowMsg)
            UIManager.Instance.infoMenu.Message(new InventoryElement(inventoryItem));
    }

    /// <summary>
    /// Takes one of the item's kind, from the item's own element when it holds one.
    /// </summary>
    public void Remove(Item item, bool isShowMsg)
    {
        InventoryElement element = items.Find(e => e.item == item) ?? items.Find(e => e.item.InventoryItem == item.InventoryItem);
        if (element == null)
            return;
        if (--element.count <= 0)
            items.Remove(element);
        if (isShowMsg)
            UIManager.Instance.infoMenu.Message(new InventoryElement(item.InventoryItem) { count = -1 });
    }

    public int Count(InventoryItem inventoryItem)
    {
        int count = 0;
        foreach (InventoryElement element in items)
            if (element.item.InventoryItem == inventoryItem)
                count += element.count;
        return count;
    }
}
