using UnityEngine;
using UnityEngine.UI;

public class UIDamageInfo : MonoBehaviour
{
    public GameObject panel;
    public Image itemImage;
    public Slider itemHealthSlider;
    public Text itemName;

    /// <summary>
    /// Every call reveals the panel. health is written straight into the slider, which clamps it to
    /// its min and max.
    /// </summary>
    public void SetInfo(ItemInfo itemInfo)
    {
        Show(true);
        itemName.text = ItemManager.Instance.GetItem(itemInfo.inventoryItem).name;
        itemHealthSlider.value = itemInfo.health;
    }

    private void Show(bool isOn)
    {
        panel.SetActive(isOn);
    }
}
