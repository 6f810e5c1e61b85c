using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of a grid: an inventory element or a recipe's result, with its button.
/// </summary>
public class DetailsView : MonoBehaviour
{
    public Button btn;
    public Image uimage;
    public Text nameText;
    public Text againText;
    public bool isClickable;

    public void UpdateElement(InventoryElement inventoryElement)
    {
        uimage.sprite = inventoryElement.item.sprite;
        nameText.text = inventoryElement.item.name;
        againText.text = inventoryElement.count.ToString();
    }

    public void SetRecipe(Recipe recipe)
    {
        Item item = ItemManager.Instance.GetItem(recipe.result.inventoryItem);
        uimage.sprite = item.sprite;
        nameText.text = item.name;
        againText.text = recipe.result.num.ToString();
    }
}
