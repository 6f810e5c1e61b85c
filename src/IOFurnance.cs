/*
 * Activation plays the UI-open sound and opens the craft menu at the furnace location.
 */
using Invector.vItemManager;
using UnityEngine;

public class IOFurnance : MonoBehaviour, IInteractable
{
    public void Activate()
    {
        SoundManager.Instance.PlaySndOpenUi();
        UIManager.Instance.craftMenu.OpenLocationFurnance();
    }
}
