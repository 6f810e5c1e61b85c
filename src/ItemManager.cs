using UnityEngine;

public class ItemManager : MonoBehaviour
{
	public static ItemManager Instance
	{
		get
		{
			return null;
		}
	}

	private void Awake()
	{
	}

	public Item GetItem(InventoryItem inventoryItem)
	{
		return default(Item);
	}

	private static ItemManager _instance;

	/// <summary>
	/// Catalogue asset assigned in the Inspector.
	/// </summary>
	public ItemManagerSO itemsList;

	private int _count;
}
