/*
 * Fills one ingredient row with the item's localized name, its icon and the amount. When no item
 * template matches the name, the name and icon keep their previous values and only the count is
 * updated.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopItemIngredientTemplate : MonoBehaviour
    {
        public Image imgIcon;
        public Text textName;
        public Text textCount;

        public void SetIngredient(ShopTemplateActionsItems ingredient)
        {
            gameObject.SetActive(true);

            ItemTemplate template = ParseObjects.instance.items.GetTemplate(ingredient.name);

            if (template != null)
            {
                textName.text = template.GetNameLocalization();
                imgIcon.sprite = template.GetIcon();
            }

            textCount.text = ingredient.amount.ToString();
        }
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
