/*
 * Loads the offers from Data/Offers once, when Instance is created, and serves lookups by name and
 * the reward sets of an offer's card.
 */
using System;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
    /// <summary>
    /// The offers, read from Resources/Data/Offers.json.
    /// </summary>
    public class OfferChecker
    {
        public static readonly OfferChecker Instance = new OfferChecker();

        [Serializable]
        class OfferList
        {
            public Offer[] offers;
        }

        readonly Offer[] offers = JsonUtility.FromJson<OfferList>(Resources.Load<TextAsset>("Data/Offers").text).offers;

        public Offer GetOffer(string name)
        {
            // Returns the first offer of that name, or null when none matches.
            return Array.Find(offers, o => o.Name == name);
        }

        public void CheckCard(Offer offer, int index, out ShopTemplateActionsItems[] items, out ShopTemplateActionsMoney[] money, out ShopTemplateActionsPet[] pet)
        {
            // index must lie within Card, which must be set; the three reward arrays are handed
            // out as stored.
            OfferRewards rewards = offer.Card[index];
            items = rewards.Items;
            money = rewards.Money;
            pet = rewards.Pet;
        }
    }
}
