using UnityEngine;
/// <summary>
/// Holds inspector-assigned references to menus and overlays so other scripts can reach them
/// through Instance.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager Instance
    {
        get;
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
    /// <summary>
    /// The loading menu is referenced as a plain GameObject rather than a menu component.
    /// </summary>
    public GameObject loadingMenu;
    public OneBlockUiTips oneblock;
    private void Awake()
    {
    }
    private void Start()
    {
    }
    private void Update()
    {
    }
}
