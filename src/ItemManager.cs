using UnityEngine;

public class ItemManager : MonoBehaviour
{
	public static ItemManager Instance
	{
		get
		{
			return _instance;
		}
	}

	private void Awake()
	{
		_instance = this;
		_count = itemsList.items.Count;
	}

	/// <summary>
	/// The catalogue entry of that kind, shared by every caller; null for a kind not in it.
	/// </summary>
	public Item GetItem(InventoryItem inventoryItem)
	{
		return itemsList.items.Find(item => item.InventoryItem == inventoryItem);
	}

	private static ItemManager _instance;

	/// <summary>
	/// Catalogue asset assigned in the Inspector.
	/// </summary>
	public ItemManagerSO itemsList;

	private int _count;
}
