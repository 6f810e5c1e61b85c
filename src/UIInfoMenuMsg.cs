using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One gain or loss message of the info menu.
/// </summary>
public class UIInfoMenuMsg : MonoBehaviour
{
    public Text nameText;
    public Text countText;
    public Image image;

    public void SetInfo(string name, string count, Sprite sprite, float width)
    {
        nameText.text = name;
        countText.text = count;
        image.sprite = sprite;
        RectTransform rt = transform as RectTransform;
        if (rt != null)
            rt.sizeDelta = new Vector2(width, rt.sizeDelta.y);
    }
}
