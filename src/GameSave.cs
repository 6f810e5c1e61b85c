using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs: Save keeps them, and the next start reads them back.
/// </summary>
public static class GameSave
{
    public static int coins = PlayerPrefs.GetInt("coins");

    public static void Save()
    {
        PlayerPrefs.SetInt("coins", coins);
        PlayerPrefs.Save();
    }
}
