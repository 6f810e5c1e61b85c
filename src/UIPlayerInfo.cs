using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's stats on screen.
/// </summary>
public class UIPlayerInfo : MonoBehaviour
{
    public Text text_coins;
}
