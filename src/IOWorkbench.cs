using UnityEngine;

public class IOWorkbench : MonoBehaviour, IInteractable
{
	/// <summary>
	/// Opens crafting by hiding the interaction panel, clearing the chat view, and showing
	/// inventory, crafting and hotbar panels.
	/// </summary>
	public void Activate()
	{
		UIHelper.instance.interactionPanel.SetActive(false);
		ChatHelper.instance.currentView = ChatHelper.ChatView.None;
		AudioHelper.instance.DoChestSound();
		UIHelper.instance.playerInventoryPanel.SetActive(true);
		UIHelper.instance.craftingPanel.SetActive(true);
		InventoryManager.instance.currentView = InventoryManager.InventoryView.Crafting;
		UIHelper.instance.hotbarGroup.SetActive(true);
	}
}
