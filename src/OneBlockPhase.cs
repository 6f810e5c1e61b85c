/*
 * Serializable phase holding a name, a OneBlockPhasesCondition and an array of block prefabs.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

[Serializable]
public class OneBlockPhase
{
	public string name;
	public OneBlockPhasesCondition condition;
	public GameObject[] blocks;
}
