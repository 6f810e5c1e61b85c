/*
 * Serializable holder for a single int phase value.
 */
using System;
using Il2CppDummyDll;

[Serializable]
public class OneBlockVitals
{
	public int phase;
}
