/*
 * Shows a chest and the player's inventory as two grids of cells and moves items between them.
 * Refresh destroys every cell, groups selectedChest's items into one element per kind, and
 * rebuilds both grids. A cell click stores only its index and updates the tooltip. The two Add
 * methods move the selected item and end with Refresh, so the stored indices keep pointing at the
 * cells now drawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIChestManager : MonoBehaviour
{
    /// <summary>
    /// Must be set before OpenSelectedChest or Refresh, which read its item list directly.
    /// </summary>
    public Chest selectedChest;
    /// <summary>
    /// Index into chestElems as built by the last Refresh, set by OnCellChestClick;
    /// selectedIdInventory is set the same way by OnCellInvClick.
    /// </summary>
    public int selectedIdChest;
    public int selectedIdInventory;

    public GameObject panel;

    public GameObject cell; // cell prefab

    public RectTransform contentInv;   // контейнер для клеточек
    public RectTransform contentChest; // контейнер для клеточек

    private List<GameObject> btnsInv;
    private List<GameObject> btnsChest;
    private List<InventoryElement> invElems;
    /// <summary>
    /// chestElems is rebuilt by each Refresh, and chest cell indices refer to its order.
    /// </summary>
    private List<InventoryElement> chestElems;

    public void OpenSelectedChest()
    {
        panel.SetActive(true);
        Refresh();
    }

    public void AddToInventoryFromChest()
    {
        // The selected group may be gone since the last take; then nothing is taken.
        if (selectedIdChest >= chestElems.Count) return;
        Inventory.Instance.Add(TakeById(selectedIdChest), true);
        SoundManager.Instance.PlaySndPlayerAction();
        Refresh();
    }

    public void AddToChestFromInventory()
    {
        // The selected element may be gone since the last move; then nothing moves.
        if (selectedIdInventory >= Inventory.Instance.items.Count) return;
        InventoryElement invElem = Inventory.Instance.items[selectedIdInventory];
        Debug.Log(invElem.item.ToString());
        // Chest.Add refuses once the chest holds maxCount items; the item then stays in the
        // inventory and no sound plays.
        if (selectedChest.Add(invElem.item.InventoryItem))
        {
            SoundManager.Instance.PlaySndPlayerAction();
            // Removal comes only after the chest accepted the item, so a full chest leaves both
            // sides unchanged.
            Inventory.Instance.Remove(invElem.item, true);
        }

    // Runs whether or not the move succeeded, rebuilding both grids.
    Refresh();
    }

    /// <summary>
    /// List.Remove drops only the first matching item, so one call takes one unit even when the
    /// group counts several: [Wood, Stone, Wood] with id 0 leaves [Stone, Wood]. An id past
    /// chestElems throws.
    /// </summary>
    public InventoryItem TakeById(int id)
    {
        InventoryElement invElem = chestElems[id];
        selectedChest.inventoryItems.Remove(invElem.item.InventoryItem);
        return invElem.item.InventoryItem;
    }

    public void Refresh()
    {
        // Old cells are destroyed before new ones are made; both lists are null before the first
        // Refresh.
        if (btnsChest != null)
            foreach (GameObject btn in btnsChest)
                Destroy(btn);
        if (btnsInv != null)
            foreach (GameObject btn in btnsInv)
                Destroy(btn);

        chestElems = GetChestElements(selectedChest.inventoryItems);
        // Six cells per row, 15 units of height per row.
        btnsChest = AddCells(cell, contentChest, chestElems.Count, 6, 15);
        InitCellsChest(btnsChest, chestElems);

        invElems = Inventory.Instance.items;
        btnsInv = AddCells(cell, contentInv, invElems.Count, 6, 15);
        InitCellsInv(btnsInv, invElems);
    }

    private List<GameObject> AddCells(GameObject cellPrefab, RectTransform content, int count, int width, float cellSize)
    {
        // Rows round up: 7 items at 6 per row give 2 rows, so the content is 30 units tall; a
        // sizeDelta.x of 0 leaves the width to the anchors.
        int rows = Mathf.CeilToInt((float)count / width);
        float sizeY = cellSize * rows;
        content.sizeDelta = new Vector2(0.0f, sizeY);
        List<GameObject> cells = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject newCell = Instantiate(cellPrefab, content, false);
            Debug.Log(newCell.transform.position);
            cells.Add(newCell);
        }
        return cells;
    }

    void InitCellsInv(List<GameObject> cells, List<InventoryElement> elems)
    {
        for (int i = 0; i < cells.Count; i++)
        {
            // A copy of i for the closure, because a lambda capturing the loop variable itself
            // would see its final value, cells.Count, on every click.
            int invElemID = i;
            DetailsView dView = cells[i].GetComponent<DetailsView>();
            // Cells past the end of elems are blanked and made unclickable.
            if (elems.Count > invElemID)
            {
                dView.UpdateElement(elems[invElemID]);
                dView.btn.onClick.AddListener(delegate { OnCellInvClick(invElemID); });
                dView.btn.interactable = true;
                dView.isClickable = true;
            }
            else
            {
                dView.btn.interactable = false;
                dView.uimage.sprite = null;
                dView.nameText.text = "";
                dView.againText.text = "";
                dView.isClickable = false;
            }
        }
    }

    private void OnCellInvClick(int invElemID)
    {
        selectedIdInventory = invElemID;

        if (TooltipTextManager.instance != null)
        {
            // Reads the inventory list at the clicked index at click time.
            InventoryElement invElem = Inventory.Instance.items[invElemID];
            TooltipTextManager.instance.ChangeTooltipText(invElem.item.name, invElem.item.description);
        }
    }

    void InitCellsChest(List<GameObject> cells, List<InventoryElement> elems)
    {
        for (int i = 0; i < cells.Count; i++)
        {
            int chestElemId = i;
            DetailsView dView = cells[i].GetComponent<DetailsView>();

            if (elems.Count > chestElemId)
            {
                dView.UpdateElement(elems[chestElemId]);
                dView.btn.onClick.AddListener(delegate { OnCellChestClick(chestElemId); });
                dView.btn.interactable = true;
            }
            else
            {
                dView.btn.interactable = false;
                dView.uimage.sprite = null;
                dView.nameText.text = "";
                dView.againText.text = "";
            }
        }
    }

    private void OnCellChestClick(int chestElemId)
    {
        selectedIdChest = chestElemId;

        if (TooltipTextManager.instance != null)
        {
            // Uses the grouped chestElems from the last Refresh, so the tooltip shows the group's
            // kind.
            InventoryElement invElem = chestElems[chestElemId];
            TooltipTextManager.instance.ChangeTooltipText(invElem.item.name, invElem.item.description);
        }
    }

    /// <summary>
    /// Groups items by kind into one element per kind with a count, in order of first appearance.
    /// For example, [Wood, Stone, Wood] gives Wood then Stone, with Wood's count raised once. Empty
    /// input gives an empty list.
    /// </summary>
    public List<InventoryElement> GetChestElements(List<InventoryItem> inventoryItems)
    {
        if (inventoryItems.Count == 0)
            return new List<InventoryElement>();

        List<InventoryElement> elements = new List<InventoryElement>();
        elements.Add(new InventoryElement(inventoryItems[0]));
        
        for(int i = 1; i < inventoryItems.Count; i++)
        {
            // Linear search for each item, comparing InventoryItem values with ==. A kind seen
            // earlier only raises that element's count.
            int id = elements.FindIndex(obj => obj.item.InventoryItem == inventoryItems[i]);
            if (id == -1)
            {
                elements.Add(new InventoryElement(inventoryItems[i]));
            }
            else
            {
                elements[id].count += 1;
            }
        }

        return elements;
    }
}
