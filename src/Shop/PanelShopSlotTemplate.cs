/*
 * Fills one pack slot of the gold panel and passes its buy tap to PanelShopGold. SetTemplate turns
 * the slot on and writes the pack's localized name and a comma-joined list of what it gives. Hide
 * turns the slot off until SetTemplate is called again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    /// <summary>
    /// One gold or egg pack: its name and what it gives, with a buy button.
    /// </summary>
    public class PanelShopSlotTemplate : MonoBehaviour
    {
        public PanelShopGold panelShopGold;
        public Text textName;
        public Text textGives;

        ShopTemplate template;

        public void SetTemplate(ShopTemplate shopTemplate)
        {
            gameObject.SetActive(true);
            template = shopTemplate;
            textName.text = Localization.GetText(template.name);

            List<string> gives = new List<string>();
            // Each money entry reads amount first, as in "10 Crystal eggs"; a null money array
            // throws here.
            foreach (ShopTemplateActionsMoney money in template.money)
                gives.Add(money.amount + " " + Localization.GetText(money.name));
            if (template.isNoAds)
                gives.Add(Localization.GetText("#NoAds"));
            textGives.text = string.Join(", ", gives);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Buy()
        {
            panelShopGold.BuyItem(template);
        }
    }
}
