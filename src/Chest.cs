/*
 * A capped item container: Add appends only while fewer than maxCount items are held, and returns
 * whether the item went in.
 */
using System.Collections.Generic;
using UnityEngine;

public class Chest
{
    public List<InventoryItem> inventoryItems;
    public int maxCount;

    public bool Add(InventoryItem inventoryItem)
    {
        if (inventoryItems.Count < maxCount)
        {
            inventoryItems.Add(inventoryItem);
            return true;
        }

        return false;
    }
}
