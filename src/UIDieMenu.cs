/*
 * Controls the death panel. A restart hides it, resets HUD positions, swaps scenes and resets
 * world, stats and player; the rewarded path only refills health and hides the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIDieMenu : MonoBehaviour
{
    public GameObject panel;

    public void Open(bool isActive)
    {
        panel.SetActive(isActive);
    }

    public void RestartGame()
    {
        panel.SetActive(false);

        StatsManager.instance.CoinsResetXPos();
        StatsManager.instance.StarsResetXPos();
        ColorManager.instance.damageEffectOffset.transform.localPosition = ColorManager.instance.damageEffectStart.transform.localPosition;

        // Both scene calls are asynchronous, so the resets below run before the swap finishes.
        SceneManager.LoadSceneAsync(1, LoadSceneMode.Additive); // 3D
        SceneManager.UnloadSceneAsync(2);                       // map

        GameController.Instance.LoadWorldState();
        StatsManager.instance.RestartGame();
        PlayerBehavior.instance.RestartGame();
    }

    public void RewardedRestartGame()
    {
        PlayerBehavior.instance.HealthFill();

        Open(false);
    }

    public void OpenMainMenu()
    {
        Time.timeScale = 0;
    }
}
