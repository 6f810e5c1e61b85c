using UnityEngine;

/// <summary>
/// The pause screen, reached through UIManager.
/// </summary>
public class UIPauseMenu : MonoBehaviour
{
}
