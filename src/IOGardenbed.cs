using UnityEngine;

/// <summary>
/// Interactable garden bed; Activate is its IInteractable entry point for player interaction.
/// </summary>
public class IOGardenbed : MonoBehaviour, IInteractable
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void SetInventoryItem(InventoryItem inventoryItem)
	{
	}

	private void DropItem()
	{
	}

	public void Activate() {
    }

    public InventoryItem currentInventoryItem;
    public float timer;
    public float delay;
    public GameObject carrotMesh;
    public GameObject potatoMesh;
    public GameObject wheatMesh;
    private bool isUsing;
}
