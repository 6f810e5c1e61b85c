using System;

/// <summary>
/// Unity serializes this inline inside its owner, not as a shared reference.
/// </summary>
[Serializable]
public class InventoryElement
{
	public Item item;

	public int count;

	public int id;

	/// <summary>
	/// One of that kind, as a copy of its catalogue item.
	/// </summary>
	public InventoryElement(InventoryItem inventoryItem)
	{
		item = ItemManager.Instance.GetItem(inventoryItem).GetItemCopy();
		count = 1;
	}
}
