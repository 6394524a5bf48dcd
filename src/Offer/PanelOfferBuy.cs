using UnityEngine;

namespace Survival.Interface.Game.Offer
{
    /// <summary>
    /// The offer view, closed once the offer is bought.
    /// </summary>
    public class PanelOfferBuy : MonoBehaviour
    {
        public static PanelOfferBuy Instance;

        public GameObject panelOffer;

        void Awake()
        {
            Instance = this;
        }

        public void UpdateBuyOffer()
        {
            panelOffer.SetActive(false);
        }
    }
}
