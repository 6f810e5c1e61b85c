using System.Collections.Generic;
using UnityEngine;

public class WaterItemChest : MonoBehaviour
{
	public List<InventoryItem> inventoryItems;

	/// <summary>
	/// Static, so one list is shared by every chest, not held per instance.
	/// </summary>
	private static List<InventoryItem> rndList;

	private void Awake()
	{
	}

	private void Add(InventoryItem invItem, int count)
	{
	}

	private InventoryItem GetInvItem()
	{
		return default(InventoryItem);
	}

	private void Start()
	{
	}

	/// <summary>
	/// Returns a list rather than an Item, so this class does not satisfy ICollectable.
	/// </summary>
	public List<InventoryItem> Collect()
	{
		return null;
	}
}
