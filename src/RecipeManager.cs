using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Scene-wide access point for recipe lookups; the recipe asset is assigned in the inspector.
/// </summary>
public class RecipeManager : MonoBehaviour
{
    public static RecipeManager Instance
    {
        get;
    }
    private static RecipeManager _instance;
    public RecipeManagerSO recipesList;
    private void Awake()
    {
    }
    public Recipe GetByID(int id)
    {
        return default;
    }
    public List<Recipe> GetByRecipeType(RecipeType recipeType)
    {
        return default;
    }
    public List<Recipe> GetByRecipeTypeLocation(RecipeType recipeType, RecipeLocation recipeLocation)
    {
        return default;
    }
    /// <summary>
    /// Takes a recipe type only, unlike GetByRecipeTypeLocation, which also takes a location.
    /// </summary>
    public List<Recipe> GetByRecipeTypeLocationAll(RecipeType recipeType)
    {
        return default;
    }
}
