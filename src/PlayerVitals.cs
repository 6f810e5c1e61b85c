/*
 * Serializable player figures, with health as a float and coins and stars as ints.
 */
using System;
using Il2CppDummyDll;

[Serializable]
public class PlayerVitals
{
	public float health;
	public int coins;
	public int stars;
}
