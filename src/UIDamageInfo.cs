using UnityEngine;
using UnityEngine.UI;

public class UIDamageInfo : MonoBehaviour
{
    public GameObject panel;
    public Image itemImage;
    public Slider itemHealthSlider;
    public Text itemName;

    /// <summary>
    /// Every call reveals the panel. healthSlider is written straight into the slider, so it must
    /// lie within the slider's min and max.
    /// </summary>
    public void SetInfo(ItemInfo itemInfo)
    {
        Show(true);
        itemName.text = itemInfo.name;
        itemHealthSlider.value = itemInfo.healthSlider;
    }

    private void Show(bool isOn)
    {
        panel.SetActive(isOn);
    }
}
