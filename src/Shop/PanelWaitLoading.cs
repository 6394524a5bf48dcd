using UnityEngine;

namespace Survival.Interface.Game.Shop
{
    /// <summary>
    /// The gold panel's wait screen.
    /// </summary>
    public class PanelWaitLoading : MonoBehaviour
    {
    }
}
