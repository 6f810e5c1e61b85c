using System.Collections.Generic;
using UnityEngine;

public class WaterItemChest : MonoBehaviour
{
	public List<InventoryItem> inventoryItems;

	/// <summary>
	/// Static, so one list is shared by every chest, not held per instance.
	/// </summary>
	private static List<InventoryItem> rndList;

	/// <summary>
	/// Fills the shared list once; each kind stands in it as many times as its weight.
	/// </summary>
	private void Awake()
	{
		if (rndList != null)
			return;
		rndList = new List<InventoryItem>();
		Add(InventoryItem.BLOCK_08_WOOD, 4);
		Add(InventoryItem.ITEM_OS_LEAF, 4);
		Add(InventoryItem.ITEM_OS_ROPE, 3);
		Add(InventoryItem.FOOD_5_FISH, 2);
		Add(InventoryItem.FOOD_7_CARROT, 1);
		Add(InventoryItem.ITEM_COIN, 1);
	}

	private void Add(InventoryItem invItem, int count)
	{
		for (int i = 0; i < count; i++)
			rndList.Add(invItem);
	}

	private InventoryItem GetInvItem()
	{
		return rndList[Random.Range(0, rndList.Count)];
	}

	private void Start()
	{
		int count = Random.Range(2, 5);
		for (int i = 0; i < count; i++)
			inventoryItems.Add(GetInvItem());
	}

	/// <summary>
	/// Returns a list rather than an Item, so this class does not satisfy ICollectable. The chest
	/// goes once its items are handed over.
	/// </summary>
	public List<InventoryItem> Collect()
	{
		Destroy(gameObject);
		return inventoryItems;
	}
}
