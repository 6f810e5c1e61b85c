/*
 * Gives the rest of the game one place to reach the UI panels, through an instance set in Awake.
 */
using UnityEngine;
public class UIManager : MonoBehaviour
{
    public static UIManager Instance
    {
        get { return _instance; }
    }
    private static UIManager _instance;
    public UICraftMenu craftMenu;
    public UIInventoryMenu inventoryMenu;
    public UIInfoMenu infoMenu;
    public UIPauseMenu pauseMenu;
    public UIChestManager chestManager;
    public UIDamageInfo damageInfo;
    public UIPlayerInfo playerInfo;
    public UIEffects effects;
    public UIDieMenu dieMenu;
    public UIBook book;
    public GameObject loadingMenu;
    public OneBlockUiTips oneblock;
    /// <summary>
    /// Static, so it is shared across instances and not reset when a new UIManager awakes.
    /// </summary>
    public static int playTimes;
    private void Awake()
    {
        _instance = this;
    }
    private void Start()
    {
    }
    private void Update()
    {
    }
}
