using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the name and description of the item last gained or clicked.
/// </summary>
public class TooltipTextManager : MonoBehaviour
{
    public static TooltipTextManager instance;
    public Text titleText;
    public Text descriptionText;

    private void Awake()
    {
        instance = this;
    }

    public void ChangeTooltip(Item item)
    {
        ChangeTooltipText(item.name, item.description);
    }

    public void ChangeTooltipText(string title, string description)
    {
        titleText.text = title;
        descriptionText.text = description;
    }
}
