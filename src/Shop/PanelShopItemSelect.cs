using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    /// <summary>
    /// The selected template of a category: its icon, name, cost and items, with a buy button.
    /// </summary>
    public class PanelShopItemSelect : MonoBehaviour
    {
        public PanelShop panelShop;
        public PanelShopItemIngredients panelIngredients;

        public Image imgIcon;
        public Text textName;
        public Text textCost;

        List<ShopTemplate> templates = new List<ShopTemplate>();
        ShopTemplate selectTemplate;

        public void Set(List<ShopTemplate> categoryTemplates)
        {
            templates = categoryTemplates;
            if (templates.Count > 0)
                Set(templates[0]);
        }

        public void Set(ShopTemplate template)
        {
            selectTemplate = template;
            imgIcon.sprite = Resources.Load<Sprite>("Icons/" + template.name);
            textName.text = Localization.GetText(template.name);
            textCost.text = template.cost.ToString();
            panelIngredients.SetTemplate(template);
        }

        /// <summary> A template button of the category; there may be more buttons than templates </summary>
        public void Select(int index)
        {
            if (index < templates.Count)
                Set(templates[index]);
        }

        public void Buy()
        {
            panelShop.BuyItem(selectTemplate, "Shop");
        }
    }
}
