/*
 * Serializable record pairing an InventoryItem with health, experience points and an enemy tag.
 */
using System;
using Il2CppDummyDll;

[Serializable]
public class ItemInfo
{
	public InventoryItem inventoryItem;
	public float health;
	public float experiencePoints;
	public string enemyTag;
}
