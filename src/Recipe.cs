/*
 * Serializable recipe made of a name, an ingredient list with counts, one result, a RecipeType and
 * a RecipeLocation.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;

[Serializable]
public class Recipe
{
	public string name;
	public List<RecipeElement> elements;
	public RecipeElement result;
	public RecipeType recipeType;
	public RecipeLocation recipeLocation;
}
