/*
 * Serializable store entry that holds its UI text fields; PlatformInit swaps id for idIos on
 * iPhone.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ProductUI
{
    public string id, idIos;
    
    public Text title, description, price;
    
    public void PlatformInit()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            id = idIos;
    }
}
