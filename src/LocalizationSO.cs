/*
 * Unity asset that can be created from the editor and holds an array of LocalString entries.
 */
using Il2CppDummyDll;
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/LocalizationSO")]
public class LocalizationSO : ScriptableObject
{
	public LocalString[] localStrings;
}
