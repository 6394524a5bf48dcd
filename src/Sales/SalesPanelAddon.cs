using UnityEngine;

namespace Survival.Interface.Game.Sales
{
    /// <summary>
    /// The sale part of a shop panel.
    /// </summary>
    public class SalesPanelAddon : MonoBehaviour
    {
    }
}
