/*
 * Struct pairing an InventoryItem with an int count, copied by value whenever it is assigned.
 */
using System;
using Il2CppDummyDll;

[Serializable]
public struct RecipeElement
{
	public InventoryItem inventoryItem;
	public int num;
}
