/*
 * Switches the shop between its item tab and the currency tab. Toggle indices 0, 1 and 2 stand for
 * ITEM, GOLD and EGG. ITEM shows PanelShopItem; GOLD and EGG both use PanelShopGold, which is told
 * the type. The tab is re-read from the toggles on every enable. SelectItem and AddGold let other
 * code open the shop on a given item or start a rewarded video.
 */
using Survival.Interface.Game.Sales;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Shop
{
    public class PanelShop : MonoBehaviour
    {
        public PanelShopGold shopGold;
        public PanelShopItem shopItem;

        public ShopItemType selectType;

        public Toggle[] toggleGroup;

        [HideInInspector]public SalesPanelAddon SalesAddon;
        void Awake()
        {
            // SalesAddon is taken from a component on the same GameObject, which is why the field
            // is hidden from the inspector.
            SalesAddon = GetComponent<SalesPanelAddon>();
        }

        void OnEnable()
        {
            SetSelectType();
        }
        void OnDisable()
        {
            // Это единственный и самый правильный метод чистить буфер
            // Вызовется он в любом случае закртыия панели - нажатием кнопки закрытия, открытием другого окна опций или испольхованием телепорта.
            ParseObjects.instance.ClearShop();
        }

        public void SetSelectType()
        {
            // Only the first toggle that is on counts, and none on means 0. An index above 2 hits
            // the default case and leaves the previous selectType in place.
            int currentToggle = GetActiveToggle();
            switch (currentToggle)
            {
                case 0: selectType = ShopItemType.ITEM; break;
                case 1: selectType = ShopItemType.GOLD; break;
                case 2: selectType = ShopItemType.EGG; break;
                default: break;
            }
            SetChild();
        }

        public void SetSelectType(ShopItemType type)
        {
            // All toggles are cleared first so that only the chosen index is on when SetSelectType
            // re-reads them.
            foreach (var toggle in toggleGroup)
                toggle.isOn = false;

            int ind = 0;
            switch (type)
            {
                case ShopItemType.ITEM: ind = 0; break;
                case ShopItemType.GOLD: ind = 1; break;
                case ShopItemType.EGG: ind = 2; break;
                // Any type not listed falls back to the ITEM tab.
                default: ind = 0; break;
            }
            toggleGroup[ind].isOn = true;

            SetSelectType();
        }

        public void SelectItem(ItemTemplate template)
        {
            SceneOption.instance.panelOption.ShowGroup(OptionTabs.Shop);
            // The item is looked up by name before the tab switch. The ITEM tab is then forced and
            // the shop template is handed to the item panel to select.
            ShopTemplate shopTemplate = ParseObjects.instance.shop.GetTemplateWithItem(template.itemName);

            SetSelectType(ShopItemType.ITEM);
            shopItem.SelectItem(shopTemplate);
        }

        void SetChild()
        {
            if (selectType == ShopItemType.ITEM)
            {
                shopItem.Show();
                shopGold.Hide();
            }
            else
            {
                // A single PanelShopGold serves both the GOLD and EGG tabs, and the type decides
                // which templates it lists.
                shopGold.Show(selectType);
                shopItem.Hide();
            }
        }

        int GetActiveToggle()
        {
            for (int i = 0; i < toggleGroup.Length; i++)
            {
                if (toggleGroup[i].isOn)
                {
                    return i;
                }
            }
            return 0;
        }

        public void BuyItem(ShopTemplate template, string place)
        {
            // The purchase always goes to the item panel, whichever tab is showing.
            shopItem.Buy(template, place);
        }

        public void AddGold()
        {
            // A rewarded video is started, then the options' shop tab is activated without waiting
            // for the video.
            shopItem.AddCoin();

            // Активирование меню Опций\Магазин\Гемы
            SceneOption.instance.panelOption.ToogleActive((int)OptionTabs.Shop);
        }
    }
}
