/*
 * Unity component that marks its GameObject with a single InventoryItem value.
 */
using Il2CppDummyDll;
using UnityEngine;

public class SavedObject : MonoBehaviour {
	public InventoryItem inventoryItem;
}
