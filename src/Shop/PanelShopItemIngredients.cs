/*
 * Shows the items of one shop template as a vertical list of fixed-height rows. Rows are cloned
 * from a template object and pooled. SetTemplate stores the template and rebuilds the rows, and
 * rows beyond the current item count are hidden rather than destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopItemIngredients : MonoBehaviour
    {
        /// <summary>
        /// Row height used to size the content. Four items give 60 × 4 = 240.
        /// </summary>
        const float TemplateHight = 60f;

        public RectTransform panelContentRectTransform;
        public RectTransform panelTemplateRectTransform;

        ShopTemplate selectTemplate;
        List<PanelShopItemIngredientTemplate> childObject = new List<PanelShopItemIngredientTemplate>();

        public void SetTemplate(ShopTemplate template)
        {
            gameObject.SetActive(true);
            selectTemplate = template;
            SetChild();
        }
        public void Hide()
        {
            gameObject.SetActive(false);
        }

        void SetChild()
        {
            // A null template counts as zero items, so every pooled row is hidden and the content
            // height becomes 0.
            int groups = selectTemplate == null ? 0 : selectTemplate.items.Length;
            panelContentRectTransform.sizeDelta = new Vector2(panelContentRectTransform.sizeDelta.x, TemplateHight * groups);
            for (int i = 0; i < groups; i++)
            {
                PanelShopItemIngredientTemplate child = GetChild(i);
                child.SetIngredient(selectTemplate.items[i]);
            }
            for (int i = groups; i < childObject.Count; i++)
            {
                PanelShopItemIngredientTemplate child = GetChild(i);
                child.Hide();
            }
        }

        // Получение дочернего элемента
        PanelShopItemIngredientTemplate GetChild(int i)
        {
            // Rows are created until index i exists, and the pool never shrinks.
            while (i >= childObject.Count)
            {
                GameObject tempInst = Instantiate(panelTemplateRectTransform.gameObject);
                RectTransform rtInst = tempInst.GetComponent<RectTransform>();

                tempInst.SetActive(true);
                tempInst.name = "Item_" + i;
                rtInst.SetParent(panelContentRectTransform);
                // Local scale is reset because SetParent keeps world scale by default and may
                // leave a scaled clone.
                tempInst.transform.localScale = Vector3.one;

                PanelShopItemIngredientTemplate child = tempInst.GetComponent<PanelShopItemIngredientTemplate>();
                childObject.Add(child);
            }
            return childObject[i];
        }
    }
}
