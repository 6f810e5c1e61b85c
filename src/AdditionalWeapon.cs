using System;
using UnityEngine;

/// <summary>
/// One additional weapon of the player: which of its slots are taken, and the bullet shown for each.
/// </summary>
[Serializable]
public class AdditionalWeapon
{
    public bool[] isExist;
    public GameObject[] bullets;
}
