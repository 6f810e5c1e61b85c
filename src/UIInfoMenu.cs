/*
 * Shows pop-up messages for inventory gains and losses. Message instantiates a prefab from
 * Resources under transformParentMsg, fills it with the item's name, signed amount and sprite, and
 * appends it to msgs. Update then drops the head of msgs once that message object has been
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIInfoMenu : MonoBehaviour
{
    public GameObject infoMsgGO;
    public List<UIInfoMenuMsg> msgs;
    public Transform transformParentMsg;

    private void Awake()
    {
        RectTransform rect = transform.GetComponent<RectTransform>();

        Canvas canvas = gameObject.GetComponentInParent<Canvas>();
        Canvas.ForceUpdateCanvases();
        VerticalLayoutGroup group = transform.GetComponent<VerticalLayoutGroup>();
        ContentSizeFitter fitter = transform.GetComponent<ContentSizeFitter>();
        
        if (group)
            group.SetLayoutVertical();

        if (fitter)
            fitter.SetLayoutVertical();

        // Divides the height by 900 × (h / w) / 1920 of the canvas pixels: for 1080×1920 that
        // factor is 900 / 1080 ≈ 0.83, so the height grows 1.2 times.
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, (rect.sizeDelta.y / ((900.0f) / (1920 / (canvas.pixelRect.height / canvas.pixelRect.width)))));
    }

    public void Message(InventoryElement inventoryElement)
    {
        infoMsgGO = Instantiate(Resources.Load<GameObject>("Prefabs/UI/Message"), transformParentMsg);

        Canvas.ForceUpdateCanvases();

        UIInfoMenuMsg msg = infoMsgGO.GetComponent<UIInfoMenuMsg>();
        int amount = inventoryElement.count;
        string operation;

        // Zero counts as a loss and shows "- 0".
        if (amount > 0)
        {
            operation = "+ ";
            if (TooltipTextManager.instance != null)
                TooltipTextManager.instance.ChangeTooltip(inventoryElement.item);
        }
        else
            operation = "- ";

        RectTransform rt = infoMsgGO.transform.parent as RectTransform;
        msg.SetInfo(inventoryElement.item.name, operation + Mathf.Abs(amount).ToString(), inventoryElement.item.sprite, rt.rect.width);

        msgs.Add(msg);
    }

    void Update()
    {
        if (msgs.Count == 0)
            return;
        // Unity's == null is true for a destroyed object. Only the head is checked and one entry
        // removed per frame, so a destroyed message behind a live one stays listed.
        if (msgs[0] == null)
        {
            msgs.Remove(msgs[0]);
        }
    }
}
