using UnityEngine;

/// <summary>
/// Interactable garden bed; Activate is its IInteractable entry point for player interaction.
/// </summary>
public class IOGardenbed : MonoBehaviour, IInteractable
{
	private void Start()
	{
		carrotMesh.SetActive(false);
		potatoMesh.SetActive(false);
		wheatMesh.SetActive(false);
	}

	private void Update()
	{
		if (!isUsing)
			return;
		timer -= Time.deltaTime;
		if (timer <= 0f)
			DropItem();
	}

	private void SetInventoryItem(InventoryItem inventoryItem)
	{
		currentInventoryItem = inventoryItem;
		Inventory.Instance.Remove(ItemManager.Instance.GetItem(inventoryItem), true);
		GetMesh(inventoryItem).SetActive(true);
		timer = delay;
		isUsing = true;
	}

	/// <summary>
	/// The crop comes back as two and the bed is free again.
	/// </summary>
	private void DropItem()
	{
		Inventory.Instance.Add(currentInventoryItem, true);
		Inventory.Instance.Add(currentInventoryItem, true);
		GetMesh(currentInventoryItem).SetActive(false);
		isUsing = false;
	}

	private GameObject GetMesh(InventoryItem inventoryItem)
	{
		if (inventoryItem == InventoryItem.FOOD_7_CARROT)
			return carrotMesh;
		return inventoryItem == InventoryItem.FOOD_8_POTATO ? potatoMesh : wheatMesh;
	}

	/// <summary>
	/// Plants the first of carrot, potato or wheat that the inventory holds; a growing bed refuses.
	/// </summary>
	public void Activate() {
		if (isUsing)
			return;
		foreach (InventoryItem seed in new[] { InventoryItem.FOOD_7_CARROT, InventoryItem.FOOD_8_POTATO, InventoryItem.FOOD_9_WHEAT })
		{
			if (Inventory.Instance.Count(seed) > 0)
			{
				SetInventoryItem(seed);
				return;
			}
		}
    }

    public InventoryItem currentInventoryItem;
    public float timer;
    public float delay;
    public GameObject carrotMesh;
    public GameObject potatoMesh;
    public GameObject wheatMesh;
    private bool isUsing;
}
