using Survival.Interface.Game.Settings;
using Survival.Interface.Game.Shop;
using UnityEngine;

/// <summary>
/// Holds the options window.
/// </summary>
public class SceneOption : MonoBehaviour
{
    public static SceneOption instance;

    public PanelOption panelOption;
    public PanelShopGold shopGold;
    public PanelSettings settings;

    void Awake()
    {
        instance = this;
        // Both panels sit on tabs that are inactive at the start, so the engine wakes neither.
        shopGold.Init();
        settings.Init();
    }
}
