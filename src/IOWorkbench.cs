using UnityEngine;

public class IOWorkbench : MonoBehaviour, IInteractable
{
	/// <summary>
	/// Opens crafting at the workbench, with the open-UI sound.
	/// </summary>
	public void Activate()
	{
		SoundManager.Instance.PlaySndOpenUi();
		UIManager.Instance.craftMenu.OpenLocationWorkbench();
	}
}
