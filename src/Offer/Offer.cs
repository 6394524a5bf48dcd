using System;

namespace Survival.Interface.Game.Offer
{
    /// <summary>
    /// An offer sold for real money. With a card, its rewards are the card's sets; without one,
    /// its ValuableRewards.
    /// </summary>
    [Serializable]
    public class Offer
    {
        public string Name;
        public OfferRewards[] Card;
        public OfferRewards ValuableRewards;
        public bool IsNoAds;
    }

    [Serializable]
    public class OfferRewards
    {
        public ShopTemplateActionsItems[] Items;
        public ShopTemplateActionsMoney[] Money;
        public ShopTemplateActionsPet[] Pet;
    }
}
