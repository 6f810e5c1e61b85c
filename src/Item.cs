using System;
using UnityEngine;

[Serializable]
public class Item
{
	public string name;

	public string description;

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
		return (Item)MemberwiseClone();
	}

	/// <summary>
	/// One use: an isOnce item is used up at once; one with hasHealth loses one health and is used
	/// up at 0.
	/// </summary>
	public void Use()
	{
		if (isOnce)
			isDestroy = true;
		else if (hasHealth)
		{
			health -= 1f;
			if (health <= 0f)
				isDestroy = true;
		}
	}

	public bool IsDestroy()
	{
		return isDestroy;
	}
}
