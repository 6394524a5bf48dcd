/*
 * Credits a reward and opens a panel that lists it under the place it came from. Money of GOLD and
 * CRYSTAL_EGG is added to Balance, and items and pets go to MyPlayer.instance. Each entry adds a
 * localized label, with money first, then items, then pets. Awake stores the panel in Instance for
 * callers elsewhere.
 */
using System.Collections.Generic;
using Survival.Incendent;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Offer
{
    /// <summary>
    /// Grants rewards and shows them with where they came from: money goes to Balance, items and
    /// pets to the player.
    /// </summary>
    public class RewardPanel : MonoBehaviour
    {
        public static RewardPanel Instance;

        public GameObject panelReward;
        public Text textReward;

        void Awake()
        {
            Instance = this;
        }

        public void Show(ShopTemplateActionsItems[] items, ShopTemplateActionsMoney[] money, ShopTemplateActionsPet[] pet, Currency currency, ActionEntityWhereFrom from)
        {
            List<string> rewards = new List<string>();
            // A null array of any kind counts as empty, so a reward may give only some kinds.
            foreach (ShopTemplateActionsMoney m in money ?? new ShopTemplateActionsMoney[0])
            {
                if (m.currency == Currency.GOLD)
                    Balance.golds += m.amount;
                if (m.currency == Currency.CRYSTAL_EGG)
                    Balance.crystalEggs += m.amount;
                rewards.Add(Localization.GetText(m.name) + " " + m.amount);
            }
            foreach (ShopTemplateActionsItems item in items ?? new ShopTemplateActionsItems[0])
            {
                MyPlayer.instance.AddItem(item.name, item.amount);
                rewards.Add(Localization.GetText(item.name) + " " + item.amount);
            }
            foreach (ShopTemplateActionsPet p in pet ?? new ShopTemplateActionsPet[0])
            {
                MyPlayer.instance.AddPet(p.name);
                rewards.Add(Localization.GetText(p.name));
            }
            // The label is from.Name, or the currency's name when that is null: a null name with
            // GOLD and one Bow item reads "GOLD: Bow 1", given that GetText returns "Bow".
            textReward.text = (from.Name ?? currency.ToString()) + ": " + string.Join(", ", rewards);
            panelReward.SetActive(true);
        }
    }
}
