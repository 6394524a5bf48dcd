/*
 * Exercises the shop through the shared scene. It covers the tabs and categories, the picked
 * template's panel, buying for gold, in-app packs through the InAppStore stub, bonus sales, offers
 * raised as EventBuyItem, and the clean-up when the shop closes. Buy tests check Balance, the
 * screen's inventory line and how many atomic actions were added.
 */
using System.Linq;
using Survival.Incendent;
using Survival.Interface.Game.Sales;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ShopTests : GameTest
    {
        [Fact]
        public void TabsShowTheItemsOrTheGoldPanel()
        {
            Play("tap Shop");
            Assert.NotNull(scene.Find("Items"));
            Assert.Null(scene.Find("Gold"));
            Play("set TabGold on");
            Assert.Null(scene.Find("Items"));
            Assert.NotNull(scene.Find("Gold"));
        }

        [Fact]
        public void APickedTemplateShowsItsItemsAsRows()
        {
            string screen = Play("tap Shop", "set Weapons on", "tap Pick1");
            foreach (string line in new[] { "Icon: Bow", "Name: Bow", "Cost: 400", "RowName: Bow", "RowName: Arrows", "RowCount: 20" })
                Shown(line, screen);
            // Two rows, Bow and Arrows, must make the row list 120 high.
            Assert.Equal(120, scene.Find("Rows").GetComponent<RectTransform>().sizeDelta.y);
        }

        [Fact]
        public void BuyingForGoldSpendsItAndFillsTheInventory()
        {
            Balance.golds = 1000;
            int actions = Actions;
            string screen = Play("tap Shop", "set Weapons on", "tap Pick1", "tap Buy");
            Assert.Equal(600, Balance.golds);
            Shown("Reward: GOLD: Bow 1, Arrows 20", screen);
            Assert.Contains("inventory [Bow 1, Arrow 20]", screen);
            Assert.Equal(actions + 1, Actions);
            Assert.Equal(400, Assert.IsType<AtomicSpend>(AtomicActionChecker.Actions.Last()).What.Amount);
            Assert.Contains("Analytics: bought Bow in Shop", log.ToString());
        }

        [Fact]
        public void AShortBalanceOrAFullInventorySpendsNothing()
        {
            // A balance of 399 is one below the cost of 400, so nothing is spent and no
            // full-inventory notice appears. Then SlotCount times StackSize stones fill every
            // slot, so a buy with enough gold shows InventoryFull and still spends nothing.
            Balance.golds = 399;
            int actions = Actions;
            Play("tap Shop", "set Weapons on", "tap Pick1", "tap Buy");
            Assert.Equal(399, Balance.golds);
            Assert.Null(scene.Find("InventoryFull"));

            Balance.golds = 1000;
            MyPlayer.instance.AddItem("Stone", MyPlayer.SlotCount * MyPlayer.StackSize);
            Shown("InventoryFull: The inventory is full", Play("tap Buy"));
            Assert.Equal(1000, Balance.golds);
            Assert.Equal(actions, Actions);
            Play("tap InventoryFullOk");
            Assert.Null(scene.Find("InventoryFull"));
        }

        [Fact]
        public void AskingForAnItemOpensTheTemplateThatSellsIt()
        {
            // Starting on the eggs tab and closing shows that find switches the tab and category
            // itself, landing on the Bow template of Weapons.
            Play("tap Shop", "set TabEggs on", "tap Close");
            string screen = Play("find Arrow");
            foreach (string line in new[] { "TabItems: on", "Weapons: on", "Name: Bow" })
                Shown(line, screen);
        }

        [Fact]
        public void AVideoGrants1500Gold()
        {
            // The video stub reports the ad as watched at once, so the gold arrives within the tap
            // and the shop stays open.
            Shown("Reward: ADS: Gold 1500", Play("tap Shop", "tap AddGold"));
            Assert.Equal(1500, Balance.golds);
            Assert.NotNull(scene.Find("Shop"));
        }

        [Fact]
        public void EachPackHasASlot()
        {
            string screen = Play("tap Shop", "set TabEggs on");
            Shown("SlotGives: 10 Crystal eggs", screen);
            Shown("SlotGives: 50 Crystal eggs, no ads", screen);
            Assert.Equal(400, scene.Find("Slots").GetComponent<RectTransform>().sizeDelta.x);
        }

        [Fact]
        public void APackIsGrantedOnlyWhenTheStoreAnswersPaid()
        {
            int ends = 0;
            WorldEvents.BuyItemEnded += () => ends++;
            Play("tap Shop", "set TabEggs on", "tap Item_1");
            // With AnswerPaid false the store stub calls nothing back, so the first tap grants no
            // eggs and raises no BuyItemEnded. With AnswerPaid true the same tap grants 50 eggs,
            // removes ads and adds one atomic action.
            Assert.Equal(0, Balance.crystalEggs);
            Assert.Equal(0, ends);

            int actions = Actions;
            InAppStore.AnswerPaid = true;
            Play("tap Item_1");
            Assert.Equal(50, Balance.crystalEggs);
            Assert.True(Balance.noAds);
            Assert.Equal(actions + 1, Actions);
            Assert.Equal(1, ends);
        }

        [Fact]
        public void ABonusSaleScalesGoldAndEggsAndFloors()
        {
            InAppStore.AnswerPaid = true;
            SalesChecker.Instance.CurrentSale.ActiveSale = new CategoryBonusSale
            {
                CategoriesSale = new[]
                {
                    new CategoryBonusSaleParams { SaleCategory = ShopCategory.GOLD, SaleQuantityCoef = 1.5f },
                    new CategoryBonusSaleParams { SaleCategory = ShopCategory.CRYSTAL_EGG, SaleQuantityCoef = 1.55f },
                },
            };
            // Two gold buys ending at 3000 give 1500 each, which is 1000 times 1.5. One egg buy
            // gives 15, which is 10 times 1.55 = 15.5 floored.
            Play("tap Shop", "set TabGold on", "tap Item_0", "tap Item_0", "set TabEggs on", "tap Item_0");
            Assert.Equal(3000, Balance.golds);
            Assert.Equal(15, Balance.crystalEggs);
        }

        [Fact]
        public void AnOfferGrantsItsRewardsOrItsCardAndClosesTheView()
        {
            int bought = 0;
            WorldEvents.OfferBought += () => bought++;
            Events.instance.Raise(new EventBuyItem { name = "StarterOffer" });
            // Offers are bought by raising EventBuyItem with no shop open. StarterOffer grants
            // gold, Axe and Wood and hides the Offer view. PetOffer grants 20 eggs, the Dog pet
            // and no ads. OfferBought is raised once per offer.
            Assert.Equal(2000, Balance.golds);
            Assert.Contains("inventory [Axe 1, Wood 40]", scene.Screen());
            Assert.Null(scene.Find("Offer"));

            Events.instance.Raise(new EventBuyItem { name = "PetOffer" });
            Assert.Equal(20, Balance.crystalEggs);
            Assert.Equal(new[] { "Dog" }, MyPlayer.instance.pets);
            Assert.True(Balance.noAds);
            Assert.Equal(2, bought);
        }

        [Fact]
        public void APurchaseOfNoTemplateOrOfferOnlyEndsTheBuy()
        {
            int ends = 0;
            WorldEvents.BuyItemEnded += () => ends++;
            int actions = Actions;
            Events.instance.Raise(new EventBuyItem { name = "Nothing" });
            // A name that matches no template or offer still raises BuyItemEnded once, but it
            // changes no balance and adds no action.
            Assert.Equal(1, ends);
            Assert.Equal(actions, Actions);
            Assert.Equal(0, Balance.golds);
        }

        [Fact]
        public void ClosingTheShopDropsTheParsedShopTheSlotsAndTheIcon()
        {
            Play("tap Shop");
            Image icon = scene.Find("Icon").GetComponent<Image>();
            ShopTemplates parsed = ParseObjects.instance.shop;
            Play("tap Close");
            // The icon and the parsed shop are captured before closing, so the test can check that
            // closing clears the sprite and that ParseObjects.instance.shop is then a new object.
            // The gold panel's slots are turned off once Settings opens.
            Assert.Null(icon.sprite);
            Assert.NotSame(parsed, ParseObjects.instance.shop);

            Play("tap Shop", "set TabGold on");
            GameObject slot = scene.Find("Item_0");
            Play("tap Settings");
            Assert.False(slot.activeSelf);
        }
    }
}
