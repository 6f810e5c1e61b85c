/*
 * Unity asset that can be created from the editor and holds a serialized list of Recipe entries.
 */
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/RecipeManagerSO")]
public class RecipeManagerSO : ScriptableObject
{
	public List<Recipe> recipes;
}
