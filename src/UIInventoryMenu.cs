using UnityEngine;

/// <summary>
/// The inventory screen, reached through UIManager.
/// </summary>
public class UIInventoryMenu : MonoBehaviour
{
}
