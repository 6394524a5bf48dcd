/*
 * The item tab of the shop. Five category toggles map to ShopCategory values, and the chosen
 * category's ITEM templates are handed to panelSelectItem. Buy takes the current sale price and
 * extra count from SalesChecker and checks gold and inventory space. Only if both pass does it
 * deduct gold, record the spend and analytics, and show the rewards. AddCoin plays a rewarded
 * video whose callback grants a fixed gold reward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopItem : MonoBehaviour
    {
        public PanelShop panelShop;
        public GameObject panelInventoryIsFull;

        /// <summary> Группа кнопок-переключателей </summary>
        public Toggle[] toggleGroup;
        /// <summary> Панель выбранного предмета бкаланса </summary>
        public PanelShopItemSelect panelSelectItem;
        /// <summary> Кнопка добавления золота за просмотр видео </summary>
        public GameObject btnAddCoin;

        /// <summary>
        /// The category chosen by the last SetSelectType() call, used by SetChild to filter
        /// templates.
        /// </summary>
        ShopCategory _category;
        Dictionary<int, ShopCategory> _shopIntToCategories;
        Dictionary<ShopCategory, int> _shopCategoriesToInt;

        /// <summary>
        /// The two dictionaries are inverses, and their indices must match the order of
        /// toggleGroup. A toggle index outside 0..4, or a category not listed, throws
        /// KeyNotFoundException when looked up.
        /// </summary>
        public PanelShopItem()
        {
            _shopIntToCategories = new Dictionary<int, ShopCategory>
            {
                {0, ShopCategory.Resources},
                {1, ShopCategory.Instruments},
                {2, ShopCategory.Weapons},
                {3, ShopCategory.Clothes},
                {4, ShopCategory.Buildings},
            };
            _shopCategoriesToInt = new Dictionary<ShopCategory, int>
            {
                {ShopCategory.Resources, 0},
                {ShopCategory.Instruments, 1},
                {ShopCategory.Weapons, 2},
                {ShopCategory.Clothes, 3},
                {ShopCategory.Buildings, 4},
            };
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
            // Обнуление кэша иконок
            Resources.UnloadUnusedAssets();
        }

        public void OnDisable()
        {
            // SetActive(false) in Hide calls OnDisable before UnloadUnusedAssets runs, so the icon
            // reference is already cleared and the sprite can be released.
            panelSelectItem.imgIcon.sprite = null;
        }

        public void PanelInventoryIsFullShow()
        {
            panelInventoryIsFull.SetActive(true);
        }
        public void PanelInventoryIsFullHide()
        {
            panelInventoryIsFull.SetActive(false);
        }

        public void SetSelectType()
        {
            int currentToggle = GetActiveToggle();
            // The first toggle that is on decides the category, and index 0 (Resources) is used
            // when none is on.
            _category = _shopIntToCategories[currentToggle];

            SetChild();
        }

        public void SetSelectType(ShopCategory category)
        {
            // Every toggle is cleared and only the category's toggle is turned on. The list is
            // then rebuilt directly, without reading the toggles back.
            foreach (var toggle in toggleGroup)
                toggle.isOn = false;

            var ind = _shopCategoriesToInt[category];
            toggleGroup[ind].isOn = true;

            SetChild();
        }

        public void SelectItem(ShopTemplate shopTemplate)
        {
            // The category list is loaded first, and the template is selected within it after
            // that.
            SetSelectType(shopTemplate.Category);
            panelSelectItem.Set(shopTemplate);
        }

        public void AddCoin()
        {
            Debug.Log("+++++++++++++++++++++++++++++++++++++ AD Video Gold !!");
            CytarenSdk.PlayVideo(AddCoinAction);
        }

        void AddCoinAction()
        {
            ShopTemplateActionsMoney[] money = {
                new ShopTemplateActionsMoney("Gold", Currency.GOLD, 1500, false)
            };

            // The reward is always 1500 gold, with no items or pet, and is charged to the ADS
            // currency.
            RewardPanel.Instance.Show(null, money, null, Currency.ADS, new ActionEntityWhereFromOffer());
        }

        public bool CheckAddItem(ShopTemplate shopTemplate, int addAmount)
        {
            for (int i = 0; i < shopTemplate.items.Length; i++)
            {
                string nameItem = shopTemplate.items[i].name;
                // Each item is checked with its amount plus addAmount. An item of amount 5 with a
                // count of 2 is tested as 7. The first item that does not fit returns false, and a
                // template with no items returns true.
                int amount = shopTemplate.items[i].amount + addAmount;

                if (!MyPlayer.instance.CheckAddItem(nameItem, amount))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary> Событие на покупку </summary>
        /// <param name="template"></param>
        public void Buy(ShopTemplate template, string place)
        {
            // cost and count reflect any running sale, and count is later passed to CheckAddItem
            // as the extra amount per item.
            SalesChecker.Instance.GetCurrentCostAmount(template, out int cost, out int count);

            // With too little gold the method returns without any message or side effect.
            if (Balance.golds < cost)
                return;

            // The bonus result is computed before the inventory check, and the check itself tests
            // template.items plus count.
            var essences = EssencesBonusManager.Instance.CheckForBonus(template.items, template.money, template.pet, EssenceSourceEnum.shop);
            if (!CheckAddItem(template, count))
            {
                PanelInventoryIsFullShow();
                return;
            }

            // Gold is deducted only after both the gold and the inventory checks have passed.
            Balance.golds -= cost;

            AtomicActionChecker.AddAction(new AtomicSpend
            {
                Position = new Coordinate
                {
                    X = SceneIsland.instance.player.position.x,
                    Z = SceneIsland.instance.player.position.z,
                },
                Time = MyNetworkTime.Instance.GetTimeUTC(),
                From = new ActionEntityWhereFromShop
                {
                    Name = "Gold"
                },
                What = new ActionEntityWhatCurrency
                {
                    Name = "Gold",
                    Subtype = Currency.GOLD,
                    Amount = cost
                },
            });

            Analytics.ResourceEvent(template, place);
            RewardPanel.Instance.Show(essences.items, essences.money, essences.pet, Currency.GOLD,
                new ActionEntityWhereFromShop());
        }

        void OnEnable()
        {
            btnAddCoin.SetActive(true);
            // Each enable shows the video button again and rebuilds the list from whichever
            // category toggle is on.
            SetSelectType();
        }

        /// <summary> Установка дочерних элементов </summary>
        void SetChild()
        {
            // Only ITEM-type templates in the current category are listed.
            List<ShopTemplate> selectItems = ParseObjects.instance.shop.GetTemplatesType(ShopItemType.ITEM, _category);
            panelSelectItem.Set(selectItems);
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
    }
}
