/*
 * Drives the crafting panel: four tabs, one per RecipeType (BLOCK, ITEM, INST and FOOD), each a
 * grid of recipe cells under its own content transform. The Open methods fill every tab with
 * recipes from RecipeManager, then OpenTab shows the BLOCK tab and clears the preview. Clicking a
 * cell shows that recipe's result, name and ingredient sprites and rebinds the craft button to it.
 * Crafting goes to RecipeManager.Craft and leaves the panel open. Each tab's buttons are kept in a
 * field so the next fill can destroy them first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UICraftMenu : MonoBehaviour
{
    public GameObject panel;
    public Text titleText;
    public GameObject cell; // cell prefab

    public RectTransform contentTabBlock;   // контейнер для клеточек
    public RectTransform contentTabItem;   // контейнер для клеточек
    public RectTransform contentTabInst;   // контейнер для клеточек
    public RectTransform contentTabFood;   // контейнер для клеточек

    public Image recipeImage;
    public Text recipeText;
    public GameObject[] recipeElemnts;

    public Button craftBtn;

    public Sprite tabSpriteBack;
    public Sprite tabSpriteBackSelected;
    public Image[] tabsImages;

    public Sprite spriteCell;
    public Sprite spriteCellSelected;

    private List<GameObject> btnsTabBlock;
    private List<GameObject> btnsTabItem;
    private List<GameObject> btnsTabInst;
    private List<GameObject> btnsTabFood;

    /// <summary>
    /// Only switches to the BLOCK tab; the tab contents stay as last filled.
    /// </summary>
    public void Init()
    {
        OpenTab((int) RecipeType.BLOCK);
    }

    /// <summary>
    /// Each InitTabByLocation call below destroys the buttons its matching InitTabByLocationAll
    /// call just built and replaces them with HAND recipes, so only those remain shown.
    /// </summary>
    public void OpenLocationHand()
    {
        panel.SetActive(true);

        titleText.text = "Ручной верстак";

        InitTabByLocationAll(RecipeType.BLOCK,  contentTabBlock);
        InitTabByLocationAll(RecipeType.ITEM,   contentTabItem);
        InitTabByLocationAll(RecipeType.INST,   contentTabInst);
        InitTabByLocationAll(RecipeType.FOOD,   contentTabFood);

        InitTabByLocation(RecipeType.BLOCK, contentTabBlock, RecipeLocation.HAND);
        InitTabByLocation(RecipeType.ITEM, contentTabItem, RecipeLocation.HAND);
        InitTabByLocation(RecipeType.INST, contentTabInst, RecipeLocation.HAND);
        InitTabByLocation(RecipeType.FOOD, contentTabFood, RecipeLocation.HAND);

        OpenTab((int)RecipeType.BLOCK);
    }

    /// <summary>
    /// Same sequence as OpenLocationHand, with WORKBENCH recipes and its own title.
    /// </summary>
    public void OpenLocationWorkbench()
    {
        panel.SetActive(true);

        titleText.text = "Верстак";

        InitTabByLocationAll(RecipeType.BLOCK, contentTabBlock);
        InitTabByLocationAll(RecipeType.ITEM, contentTabItem);
        InitTabByLocationAll(RecipeType.INST, contentTabInst);
        InitTabByLocationAll(RecipeType.FOOD, contentTabFood);

        InitTabByLocation(RecipeType.BLOCK, contentTabBlock, RecipeLocation.WORKBENCH);
        InitTabByLocation(RecipeType.ITEM, contentTabItem, RecipeLocation.WORKBENCH);
        InitTabByLocation(RecipeType.INST, contentTabInst, RecipeLocation.WORKBENCH);
        InitTabByLocation(RecipeType.FOOD, contentTabFood, RecipeLocation.WORKBENCH);

        OpenTab((int)RecipeType.BLOCK);
    }

    /// <summary>
    /// Same sequence again, with FURNANCE recipes.
    /// </summary>
    public void OpenLocationFurnance()
    {
        panel.SetActive(true);

        titleText.text = "Печь";

        InitTabByLocationAll(RecipeType.BLOCK, contentTabBlock);
        InitTabByLocationAll(RecipeType.ITEM, contentTabItem);
        InitTabByLocationAll(RecipeType.INST, contentTabInst);
        InitTabByLocationAll(RecipeType.FOOD, contentTabFood);

        InitTabByLocation(RecipeType.BLOCK, contentTabBlock, RecipeLocation.FURNANCE);
        InitTabByLocation(RecipeType.ITEM, contentTabItem, RecipeLocation.FURNANCE);
        InitTabByLocation(RecipeType.INST, contentTabInst, RecipeLocation.FURNANCE);
        InitTabByLocation(RecipeType.FOOD, contentTabFood, RecipeLocation.FURNANCE);

        OpenTab((int)RecipeType.BLOCK);
    }

    /// <summary>
    /// Skips the all-recipes pass and leaves titleText as it was last set.
    /// </summary>
    public void Open(RecipeLocation recipeLocation)
    {
        panel.SetActive(true);

        InitTabByLocation(RecipeType.BLOCK, contentTabBlock, recipeLocation);
        InitTabByLocation(RecipeType.ITEM,  contentTabItem,  recipeLocation);
        InitTabByLocation(RecipeType.INST,  contentTabInst,  recipeLocation);
        InitTabByLocation(RecipeType.FOOD,  contentTabFood,  recipeLocation);

        OpenTab((int)RecipeType.BLOCK);
    }

    /// <summary>
    /// Only reveals the panel; tabs, preview and craft binding stay as they were.
    /// </summary>
    public void OpenAll()
    {
        panel.SetActive(true);
    }

    /// <summary>
    /// Rebuilds one tab with every recipe of the type, whatever its location. Old buttons are
    /// destroyed first and the new list replaces the field. An unknown type returns before anything
    /// is touched.
    /// </summary>
    private void InitTabByLocationAll(RecipeType recipeType, RectTransform content)
    {
        int widthMax = 6;
        List<Recipe> tabList;
        switch (recipeType)
        {
            case RecipeType.BLOCK:
                if (btnsTabBlock != null)
                    DeleteTabBtns(btnsTabBlock);
                tabList = RecipeManager.Instance.GetByRecipeType(RecipeType.BLOCK);
                break;
            case RecipeType.ITEM:
                if (btnsTabItem != null)
                    DeleteTabBtns(btnsTabItem);
                tabList = RecipeManager.Instance.GetByRecipeType(RecipeType.ITEM);
                break;
            case RecipeType.INST:
                if (btnsTabInst != null)
                    DeleteTabBtns(btnsTabInst);
                tabList = RecipeManager.Instance.GetByRecipeType(RecipeType.INST);
                break;
            case RecipeType.FOOD:
                if (btnsTabFood != null)
                    DeleteTabBtns(btnsTabFood);
                tabList = RecipeManager.Instance.GetByRecipeType(RecipeType.FOOD);
                break;
            default:
                return;
        }

        // 170 goes in as the cell height and widthMax as cells per row.
        List<GameObject> btns = AddCells(cell, content, tabList.Count, 170, widthMax, recipeType);
        InitCellsRecipe(btns, tabList);
        switch (recipeType)
        {
            case RecipeType.BLOCK:
                btnsTabBlock = btns;
                break;
            case RecipeType.ITEM:
                btnsTabItem = btns;
                break;
            case RecipeType.INST:
                btnsTabInst = btns;
                break;
            case RecipeType.FOOD:
                btnsTabFood = btns;
                break;
        }
    }

    /// <summary>
    /// Like InitTabByLocationAll, but asks RecipeManager for the type at one location.
    /// </summary>
    private void InitTabByLocation(RecipeType recipeType, RectTransform content, RecipeLocation recipeLocation)
    {
        int widthMax = 6;
        int cellCnt = 0;
        List<Recipe> tabList;
        switch (recipeType)
        {
            case RecipeType.BLOCK:
                if (btnsTabBlock != null)
                    DeleteTabBtns(btnsTabBlock);
                tabList = RecipeManager.Instance.GetByRecipeTypeLocation(RecipeType.BLOCK, recipeLocation);
                break;
            case RecipeType.ITEM:
                if (btnsTabItem != null)
                    DeleteTabBtns(btnsTabItem);
                tabList = RecipeManager.Instance.GetByRecipeTypeLocation(RecipeType.ITEM, recipeLocation);
                break;
            case RecipeType.INST:
                if (btnsTabInst != null)
                    DeleteTabBtns(btnsTabInst);
                tabList = RecipeManager.Instance.GetByRecipeTypeLocation(RecipeType.INST, recipeLocation);
                break;
            case RecipeType.FOOD:
                if (btnsTabFood != null)
                    DeleteTabBtns(btnsTabFood);
                tabList = RecipeManager.Instance.GetByRecipeTypeLocation(RecipeType.FOOD, recipeLocation);
                break;
            default:
                return;
        }

        // Counts only recipes whose location matches.
        foreach (Recipe rec in tabList)
        {
            if (rec.recipeLocation == recipeLocation)
                cellCnt++;
        }

        // Each cell is then bound to its recipe, in the list's order.
        List<GameObject> btns = AddCells(cell, content, cellCnt, 170, widthMax, recipeType);
        // InitCellsRecipe reads recipes only up to btns.Count, and cellCnt never exceeds
        // tabList.Count, so indices stay in range.
        InitCellsRecipe(btns, tabList);
        switch (recipeType)
        {
            case RecipeType.BLOCK:
                btnsTabBlock = btns;
                break;
            case RecipeType.ITEM:
                btnsTabItem = btns;
                break;
            case RecipeType.INST:
                btnsTabInst = btns;
                break;
            case RecipeType.FOOD:
                btnsTabFood = btns;
                break;
        }
    }

    public void OpenTab(int recipeTypeID)
    {
        // Cast without a check; a value matching no tab hides all four.
        RecipeType recipeType = (RecipeType) recipeTypeID;

        // Each tab's visible container is its content's grandparent, and only the chosen one is
        // left active.
        GameObject obj = GetContentTabGO(contentTabBlock);
        obj.SetActive(recipeType == RecipeType.BLOCK);

        obj = GetContentTabGO(contentTabItem);
        obj.SetActive(recipeType == RecipeType.ITEM);

        obj = GetContentTabGO(contentTabInst);
        obj.SetActive(recipeType == RecipeType.INST);

        obj = GetContentTabGO(contentTabFood);
        obj.SetActive(recipeType == RecipeType.FOOD);

        //обнуление рецепта
        recipeImage.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        recipeText.text = "";
        // Clears the first 8 ingredient slots; recipeElemnts needs at least 8 entries or this
        // throws.
        for (int i = 0; i < 8; i++)
        {
            recipeElemnts[i].GetComponent<Image>().sprite = null;
        }
    }

    private GameObject GetContentTabGO(RectTransform rt)
    {
        // Expects the container two levels above the content to be a RectTransform; otherwise the
        // as cast yields null and .gameObject throws.
        RectTransform scrollRect = rt.transform.parent.parent as RectTransform;
        return scrollRect.gameObject;
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, but Clear empties the list at once; the caller
    /// then assigns a new list to the field.
    /// </summary>
    private void DeleteTabBtns(List<GameObject> btnsList)
    {
        foreach (GameObject btn in btnsList)
        {
            Destroy(btn);
        }
        btnsList.Clear();
    }

    private List<GameObject> AddCells(GameObject cell, RectTransform rectTransform, int count, float cellSize, int width, RecipeType recipeType)
    {
        // 13 recipes at 6 per row give ceil(2.17) = 3 rows, so the content is 3 × 170 = 510 units
        // tall.
        int rows = Mathf.CeilToInt((float)count / width);
        float sizeY = cellSize * rows;
        rectTransform.sizeDelta = new Vector2(0.0f, sizeY);
        List<GameObject> cells = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            // With false, the prefab's transform values are applied relative to the content.
            GameObject newCell = Instantiate(cell, rectTransform, false);
            cells.Add(newCell);
        }
        return cells;
    }

    //инициализация таба
    void InitCellsRecipe(List<GameObject> btns, List<Recipe> recipes)
    {
        for (int i = 0; i < btns.Count; i++)
        {
            GameObject btn = btns[i];

            // recipe is a fresh local on each pass, so every listener previews its own recipe;
            // recipes must have at least btns.Count entries.
            Recipe recipe = recipes[i];

            DetailsView dView = btn.GetComponent<DetailsView>();
            dView.SetRecipe(recipe);
            dView.btn.onClick.AddListener( delegate { OnRecipeClick(recipe); });
        }
    }

    private void OnRecipeClick(Recipe recipe)
    {
        recipeImage.sprite = ItemManager.Instance.GetItem(recipe.result.inventoryItem).sprite;
        // Alpha 1 undoes the transparency OpenTab sets.
        recipeImage.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        recipeText.text = recipe.name;

        // Slots that this recipe does not fill are cleared of the last one's ingredients.
        foreach (GameObject element in recipeElemnts) element.GetComponent<Image>().sprite = null;
        for (int id = 0; id < recipe.elements.Count; id++)
        {
            // The element's index picks the ingredient slot and must be below recipeElemnts.Length.
            recipeElemnts[id].GetComponent<Image>().sprite = ItemManager.Instance.GetItem(recipe.elements[id].inventoryItem).sprite;
        }

        // Drops the earlier recipe's listener; without it one craft click would craft every recipe
        // previewed since.
        craftBtn.onClick.RemoveAllListeners();
        craftBtn.onClick.AddListener(delegate { OnCraftClick(recipe); });
    }

    private void OnCraftClick(Recipe recipe)
    {
        // The panel is only shown again, not rebuilt, so cells and preview stay as they were.
        RecipeManager.Instance.Craft(recipe);
        OpenAll();
    }
}
