/*
 * Lists the shop templates of one type as a horizontal row of slots cloned from a template object,
 * reusing slot objects between shows. BuyItem starts a store purchase, and its success callback
 * raises EventBuyItem with the product id. BuyItemListener, registered by Init and removed in
 * OnDestroy, first tries to resolve the id as a shop template and then as an offer. For either
 * match it records a spend action, works out the rewards and shows them on RewardPanel.
 * WorldEvents.BuyItemEnd is raised for every event, matched or not. After Show, needUpdate makes
 * Update recompute the content width once more on the next frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopGold : MonoBehaviour
    {
        public PanelWaitLoading panelLoading;

        public RectTransform panelContentRectTransform;
        public RectTransform panelTemplateRectTransform;

        public RewardPanel RewardPanel;
        public SalesPanelAddon SalesAddon;

        /// <summary>
        /// Set by Show and cleared by the next Update, which repeats the content resize one frame
        /// later.
        /// </summary>
        bool needUpdate = false;
        /// <summary>
        /// Pool of slot instances that only grows. Slots beyond the current item count are hidden
        /// rather than destroyed.
        /// </summary>
        List<PanelShopSlotTemplate> childObject = new List<PanelShopSlotTemplate>();

        List<ShopTemplate> selectItems = new List<ShopTemplate>();
        ShopItemType selectType;

        public void Show(ShopItemType type)
        {
            selectType = type;
            gameObject.SetActive(true);
            needUpdate = true;

            SetChild();
        }
        public void Hide()
        {
            gameObject.SetActive(false);
            Resources.UnloadUnusedAssets();
        }
        // Use this for initialization
        public void Init()
        {
            Events.instance.AddListener<EventBuyItem>(BuyItemListener);
        }
        public void OnDisable()
        {
            // Every pooled slot is hidden and the selection list emptied, so the next Show
            // rebuilds from fresh shop data.
            foreach (PanelShopSlotTemplate t in childObject)
            {
                t.Hide();
            }
            selectItems.Clear();

            MApplication.fullMenu = true;
        }
        void OnDestroy()
        {
            Events.instance.RemoveListener<EventBuyItem>(BuyItemListener);
        }

        bool TryGetTemplate(EventBuyItem arg, out ShopTemplate template)
        {
            // A null result means the purchased id is not a shop template, and the listener then
            // tries offers.
            template = ParseObjects.instance.shop.GetTemplate(arg.name);
            return template != null;
        }
        bool TryGetOffer(EventBuyItem arg, out Offer.Offer offer)
        {
            offer = OfferChecker.Instance.GetOffer(arg.name);
            return offer != null;
        }

        bool CheckBonus(ShopCategory cat, out CategoryBonusSaleParams pars)
        {
            // A bonus applies only when the active sale casts to CategoryBonusSale. If several
            // entries match the category, the first one is used. With no match, pars is null and
            // false is returned.
            if (CastHelper.Cast(SalesChecker.Instance.CurrentSale.ActiveSale, out CategoryBonusSale bonusSale))
            {
                var categoryParams = bonusSale.CategoriesSale.Where(q => q.SaleCategory == cat).ToList();
                if (categoryParams.Any())
                {
                    pars = categoryParams[0];
                    return true;
                }
            }

            pars = null;
            return false;
        }

        void BuyItemListener(EventBuyItem arg)
        {
            if (TryGetTemplate(arg, out ShopTemplate template))
            {
                // For templates the no-ads flag is set before the rewards are shown.
                if (template.isNoAds)
                    Balance.noAds = true;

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
                        Name = "REAL"
                    },
                    What = new ActionEntityWhatCurrency
                    {
                        Name = "REAL",
                        Subtype = Currency.REAL,
                    },
                });

                Analytics.BuyInapp(template.name);

                // Each money entry is copied into a new object, so the sale scaling below changes
                // the copies and not template.money.
                List<ShopTemplateActionsMoney> money = template.money.Select(m => new ShopTemplateActionsMoney(m.name, m.currency, m.amount, m.bonus)).ToList();
                foreach (ShopTemplateActionsMoney t in money)
                {
                    if (t.currency == Currency.GOLD &&
                        CheckBonus(ShopCategory.GOLD, out CategoryBonusSaleParams goldBonus))
                    {
                        // The coefficient is applied and floored. For example, 999 gold with a
                        // coefficient of 1.25 gives 1248.75, floored to 1248.
                        t.amount = Mathf.FloorToInt(t.amount * goldBonus.SaleQuantityCoef);
                    }

                    if (t.currency == Currency.CRYSTAL_EGG &&
                        CheckBonus(ShopCategory.CRYSTAL_EGG, out CategoryBonusSaleParams eggBonus))
                    {
                        t.amount = Mathf.FloorToInt(t.amount * eggBonus.SaleQuantityCoef);
                    }
                }

                // The scaled money, together with the template's items and pet, goes through the
                // essence bonus check before display.
                var essences = EssencesBonusManager.Instance.CheckForBonus(template.items, money.ToArray(), template.pet, EssenceSourceEnum.shop);
                RewardPanel.Instance.Show(essences.items, essences.money, essences.pet, Currency.REAL,
                    new ActionEntityWhereFromShop
                    {
                        Name = "Shop",
                    });
            }
            else if (TryGetOffer(arg, out Offer.Offer offer))
            {
                Analytics.BuyOffer(offer.Name);
                Analytics.OfferStatistic("Inapp", offer.Name);

                AtomicActionChecker.AddAction(new AtomicSpend
                {
                    Position = new Coordinate
                    {
                        X = SceneIsland.instance.player.position.x,
                        Z = SceneIsland.instance.player.position.z,
                    },
                    Time = MyNetworkTime.Instance.GetTimeUTC(),
                    From = new ActionEntityWhereFromOffer
                    {
                        Name = "REAL"
                    },
                    What = new ActionEntityWhatCurrency
                    {
                        Name = "REAL",
                        Subtype = Currency.REAL,
                    },
                });

                ShopTemplateActionsItems[] items;
                ShopTemplateActionsMoney[] money;
                ShopTemplateActionsPet[] pet;

                // An offer without a card pays out its ValuableRewards. For an offer with a card,
                // CheckCard fills the three reward arrays.
                if (offer.Card == null)
                {
                    items = offer.ValuableRewards.Items;
                    money = offer.ValuableRewards.Money;
                    pet = offer.ValuableRewards.Pet;
                }
                else
                {
                    OfferChecker.Instance.CheckCard(offer, 0, out items, out money, out pet);
                }

                var essences = EssencesBonusManager.Instance.CheckForBonus(items, money, pet, EssenceSourceEnum.offers);
                // Offer rewards are shown with the same shop source object as template rewards,
                // while the spend above is recorded as coming from an offer.
                RewardPanel.Instance.Show(essences.items, essences.money, essences.pet, Currency.REAL,
                    new ActionEntityWhereFromShop
                    {
                        Name = "Shop",
                    });

                if (offer.IsNoAds)
                    Balance.noAds = true;

                WorldEvents.EventOfferBuy();
                PanelOfferBuy.Instance.UpdateBuyOffer();
            }

            // This runs after both branches and also when the id matched neither a template nor an
            // offer.
            WorldEvents.BuyItemEnd();
        }

        public void UpdateContent()
        {
            // GetChild(0) creates the first slot if the pool is empty, so a slot width is
            // available even with no items. Content width is the slot width times the item count,
            // for example 200 × 4 = 800, and the height is kept.
            RectTransform rtPrefab = GetChild(0).GetComponent<RectTransform>();
            var width = rtPrefab.sizeDelta.x * selectItems.Count;
            var height = panelContentRectTransform.sizeDelta.y;

            panelContentRectTransform.sizeDelta = new Vector2(width, height);
        }

        /// <summary> Установка дочерних элементов </summary>
        void SetChild()
        {
            selectItems = ParseObjects.instance.shop.GetTemplatesType(selectType);
            int groups = selectItems.Count;

            // The content is resized before the slots are filled, and Update resizes it again on
            // the next frame.
            UpdateContent();

            for (int i = 0; i < groups; i++)
            {
                PanelShopSlotTemplate child = GetChild(i);
                child.SetTemplate(selectItems[i]);
            }
            // Pooled slots past the new count are hidden. Going from 6 items to 4 hides slots 4
            // and 5.
            for (int i = groups; i < childObject.Count; i++)
            {
                PanelShopSlotTemplate child = GetChild(i);
                child.Hide();
            }
        }
        public void BuyItem(ShopTemplate template)
        {
            // The store reports back with a product id, and raising an event sends it to
            // BuyItemListener, which handles templates and offers alike.
            InAppStore.Buy(template.name, productId => Events.instance.Raise(new EventBuyItem { name = productId }));
        }

        // Получение дочернего элемента
        PanelShopSlotTemplate GetChild(int i)
        {
            // Clones are created until index i exists, so asking for index 3 from an empty pool
            // creates four slots.
            while (i >= childObject.Count)
            {
                GameObject tempInst = Instantiate(panelTemplateRectTransform.gameObject);
                RectTransform rtInst = tempInst.GetComponent<RectTransform>();

                tempInst.SetActive(true);
                tempInst.name = "Item_" + i;
                rtInst.SetParent(panelContentRectTransform);
                // SetParent keeps world scale by default, so local scale is reset to one to undo
                // any scaling picked up from the new parent.
                tempInst.transform.localScale = Vector3.one;

                PanelShopSlotTemplate child = tempInst.GetComponent<PanelShopSlotTemplate>();
                childObject.Add(child);
            }
            return childObject[i];
        }

        void Update()
        {
            if (!needUpdate) return;

            needUpdate = false;

            UpdateContent();
        }
    }
}
