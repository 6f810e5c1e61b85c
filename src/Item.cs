using System;
using UnityEngine;

[Serializable]
public class Item
{
	public string name;

	public bool isOnce;

	public bool hasHealth;

	public float health;

	public float usingDamage;

	public bool isStockable;

	public InventoryItemType itemType;

	public InventoryItem InventoryItem;

	public GameObject prefabBuild;

	public GameObject prefabDrop;

	public Sprite sprite;

	/// <summary>
	/// Private without SerializeField, so Unity does not save it; it is false after loading.
	/// </summary>
	private bool isDestroy;

	/// <summary>
	/// Item is a class, so holders of one instance share its health and flags unless they take a
	/// copy.
	/// </summary>
	public Item GetItemCopy()
	{
		return default(Item);
	}

	public void Use()
	{
	}

	public bool IsDestroy()
	{
		return default(bool);
	}
}
