using UnityEngine;

/// <summary>
/// The coins and stars counters on screen; a restart puts them back where they started.
/// </summary>
public class StatsManager : MonoBehaviour
{
    public static StatsManager instance;
    public Transform coins;
    public Transform stars;
    private Vector3 coinsStart;
    private Vector3 starsStart;

    private void Awake()
    {
        instance = this;
        coinsStart = coins.localPosition;
        starsStart = stars.localPosition;
    }

    public void CoinsResetXPos()
    {
        coins.localPosition = new Vector3(coinsStart.x, coins.localPosition.y, coins.localPosition.z);
    }

    public void StarsResetXPos()
    {
        stars.localPosition = new Vector3(starsStart.x, stars.localPosition.y, stars.localPosition.z);
    }

    public void RestartGame()
    {
        UIManager.Instance.playerInfo.text_coins.text = GameSave.coins.ToString();
    }
}
