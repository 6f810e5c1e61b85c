/*
 * Looks up recipes from a shared asset through a singleton set in Awake, and crafts them against
 * the Inventory.
 */
using System.Collections.Generic;
using UnityEngine;
public class RecipeManager : MonoBehaviour
{
    public static RecipeManager Instance
    {
        get { return _instance; }
    }
    private static RecipeManager _instance;
    public RecipeManagerSO recipesList;
    private void Awake()
    {
        _instance = this;
    }
    public Recipe GetByID(int id)
    {
        // The id is the recipe's index in the list.
        return recipesList.recipes[id];
    }
    public List<Recipe> GetByRecipeType(RecipeType recipeType)
    {
        return recipesList.recipes.FindAll(recipe => recipe.recipeType == recipeType);
    }
    public List<Recipe> GetByRecipeTypeLocation(RecipeType recipeType, RecipeLocation recipeLocation)
    {
        // FindAll returns a new list, which is empty when nothing matches.
        return recipesList.recipes.FindAll(recipe => recipe.recipeType == recipeType && recipe.recipeLocation == recipeLocation);
    }
    public List<Recipe> GetByRecipeTypeLocationAll(RecipeType recipeType)
    {
        // Location is not filtered here; this returns the same as GetByRecipeType.
        return GetByRecipeType(recipeType);
    }
    /// <summary>
    /// Takes each element's num from the Inventory and adds the result's num of its kind; without
    /// every element nothing changes and it returns false.
    /// </summary>
    public bool Craft(Recipe recipe)
    {
        // Checking every element in a first pass keeps removal from starting on a recipe that
        // cannot finish. A recipe needing 2 of A and 1 of B, with only 1 A held, stops here.
        foreach (RecipeElement element in recipe.elements)
            if (Inventory.Instance.Count(element.inventoryItem) < element.num)
                return false;
        foreach (RecipeElement element in recipe.elements)
            for (int i = 0; i < element.num; i++)
                Inventory.Instance.Remove(ItemManager.Instance.GetItem(element.inventoryItem), true);
        for (int i = 0; i < recipe.result.num; i++)
            Inventory.Instance.Add(recipe.result.inventoryItem, true);
        // The sound plays only on success.
        SoundManager.Instance.PlaySndCraftFinish();
        return true;
    }
}
