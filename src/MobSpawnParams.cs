/*
 * Serializable spawn entry pairing a prefab and a float probability with a DayState.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

[Serializable]
public class MobSpawnParams {
	public GameObject prefab;
	public float probability;
	public DayState dayState;
}
