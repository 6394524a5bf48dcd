// The start's scene: the objects that the game's scenes would hold, built in code, and the buttons and
// controls that the scenes would wire to the scripts' handlers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using Survival.Interface.Game.Settings;
using Survival.Interface.Game.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the scene under one root and keeps two lookups for Play: buttons maps a name to the
    /// action a tap runs, and controls maps a name to its UI control and the handler to call after
    /// Play sets it.
    /// </summary>
    public class Scene
    {
        readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
        readonly Dictionary<string, (Selectable control, Action handler)> controls = new Dictionary<string, (Selectable, Action)>();
        PanelShop shop;

        public Scene()
        {
            Engine.UnloadScene();
            // The root stays inactive while components are added and their fields wired, so the
            // engine holds back their Awake calls; SceneOption's Awake calls Init on the shop and
            // settings panels, which must already be assigned by then.
            GameObject game = new GameObject("Game");
            game.SetActive(false);
            Transform root = game.transform;
            Add<Events>("Events", root);

            SceneIsland island = Add<SceneIsland>("Island", root);
            island.averageFPS = island.gameObject.AddComponent<AverageFPS>();
            island.saveManager = island.gameObject.AddComponent<SaveManager>();
            island.player = Add<MyPlayer>("Player", island.transform).transform;
            // SaveManager.SetPlayerOnBedPosition copies this transform's position, (5, 0, 7), to
            // the player.
            island.saveManager.bedPosition = Add("Bed", island.transform).transform;
            island.saveManager.bedPosition.position = new Vector3(5, 0, 7);

            RewardPanel reward = Add<RewardPanel>("Rewards", root);
            // The reward window starts hidden, and the RewardOk button hides it again once it has
            // been shown.
            reward.panelReward = Add("RewardWindow", reward.transform, false);
            reward.textReward = Add<Text>("Reward", reward.panelReward.transform);
            buttons["RewardOk"] = () => reward.panelReward.SetActive(false);
            PanelOfferBuy offers = Add<PanelOfferBuy>("Offers", root);
            offers.panelOffer = Label("Offer", offers.transform, "StarterOffer").gameObject;
            SceneQuest quest = Add<SceneQuest>("Quests", root);
            quest.MenuQuest = Label("MenuQuest", quest.transform, "Quests").transform;
            SceneTutorial tutorial = Add<SceneTutorial>("Tutorials", root);
            tutorial.tutorialController = Label("Tutorial", tutorial.transform, "Build a campfire").transform;

            SceneOption option = Add<SceneOption>("Options", root);
            PanelOption window = option.panelOption = Add<PanelOption>("OptionsWindow", option.transform, false);
            // Five tab slots are needed because OptionTabs.Shop is 4: slot 0 gets the settings
            // panel, 1 to 3 plain tabs here and 4 the shop. PanelOption.ToogleActive calls
            // SetActive on every slot, so all five must be filled before Settings or Shop is
            // tapped.
            window.tabs = new GameObject[5];
            for (int i = 1; i < 4; i++)
                window.tabs[i] = Add("Tab" + i, window.transform, false);
            option.settings = AddSettings(window);
            option.shopGold = AddShop(window, reward);
            buttons["Shop"] = () => window.ShowGroup(OptionTabs.Shop);
            // Settings shows tab 0 and opens the window; Shop does the same with tab 4 through
            // ShowGroup.
            buttons["Settings"] = () => { window.ToogleActive(0); window.gameObject.SetActive(true); };
            buttons["Close"] = window.Close;

            // Activating the root runs the held-back Awake of the components on active objects.
            game.SetActive(true);
        }

        /// <summary>
        /// Builds the settings tab, inactive, in slot 0. Each control is registered under its
        /// object name with the PanelSettings method that Play calls after setting it, so set Sound
        /// 0.4 moves the Sound slider and then calls SliderSound.
        /// </summary>
        PanelSettings AddSettings(PanelOption window)
        {
            PanelSettings settings = Add<PanelSettings>("Settings", window.transform, false);
            window.tabs[0] = settings.gameObject;
            Transform tab = settings.transform;
            settings.sliderSound = Control<Slider>("Sound", tab, settings.SliderSound);
            settings.sliderMusic = Control<Slider>("Music", tab, settings.SliderMusic);
            settings.sliderSensitivity = Control<Slider>("Sensitivity", tab, settings.SliderSensitivity);
            settings.toggleFog = Control<Toggle>("Fog", tab, settings.ToggleFog);
            settings.toggleAutoTarget = Control<Toggle>("AutoTarget", tab, settings.ToggleAutoTarget);
            // The Cloud toggle sits under CloudPanel, so Screen and Find see it only while that
            // panel is active.
            settings.panelCloud = Add("CloudPanel", tab);
            settings.toggleCloud = Control<Toggle>("Cloud", settings.panelCloud.transform, settings.ToggleCloud);
            settings.toggleAutoDistance = Control<Toggle>("AutoDistance", tab, settings.ToggleAutoDistance);
            settings.sliderAutoDistance = Control<Slider>("Distance", tab, settings.SliderAutoDistance);
            settings.dropdownQuality = Control<Dropdown>("Quality", tab, settings.DropdownQuality);
            settings.dropdownQuality.captionText = Add<Text>("QualityCaption", settings.dropdownQuality.transform);
            settings.imglang = Add<Image>("Flag", tab);
            // One flag sprite per Language in the enum's value order, so English's sprite is at
            // index 0 and Russian's at 1; a sprite missing from Resources leaves null in its
            // place.
            settings.langLocaliz = Enum.GetNames(typeof(Language)).Select(lang => Resources.Load<Sprite>("Flags/" + lang)).ToArray();
            buttons["Flag"] = settings.SwitchLang;
            buttons["VK"] = settings.FollowVK;
            buttons["Facebook"] = settings.FollowFB;
            buttons["Bed"] = settings.MoveToBed;
            buttons["SaveExit"] = settings.SaveAndExit;
            return settings;
        }

        /// <summary>
        /// Builds the shop tab in slot 4 and keeps the PanelShop in the shop field, which Play's
        /// find command uses.
        /// </summary>
        PanelShopGold AddShop(PanelOption window, RewardPanel reward)
        {
            shop = Add<PanelShop>("Shop", window.transform, false);
            window.tabs[(int)OptionTabs.Shop] = shop.gameObject;
            // The addon must be added before the gold panel fetches it with GetComponent below; in
            // the other order SalesAddon would be null.
            shop.gameObject.AddComponent<SalesPanelAddon>();
            // The first name's toggle is turned on, so TabItems starts selected.
            shop.toggleGroup = Toggles(shop.transform, shop.SetSelectType, "TabItems", "TabGold", "TabEggs");

            PanelShopItem items = shop.shopItem = Add<PanelShopItem>("Items", shop.transform);
            items.panelShop = shop;
            items.toggleGroup = Toggles(items.transform, items.SetSelectType, "Resources", "Instruments", "Weapons", "Clothes", "Buildings");
            items.btnAddCoin = Label("AddGold", items.transform, "Watch a video: +1500 gold").gameObject;
            items.panelInventoryIsFull = Label("InventoryFull", items.transform, "The inventory is full").gameObject;
            items.panelInventoryIsFull.SetActive(false);
            PanelShopItemSelect select = items.panelSelectItem = Add<PanelShopItemSelect>("Selected", items.transform);
            select.panelShop = shop;
            select.imgIcon = Add<Image>("Icon", select.transform);
            select.textName = Add<Text>("Name", select.transform);
            select.textCost = Add<Text>("Cost", select.transform);
            PanelShopItemIngredients ingredients = select.panelIngredients = Add<PanelShopItemIngredients>("Ingredients", select.transform);
            ingredients.panelContentRectTransform = Add("Rows", ingredients.transform).GetComponent<RectTransform>();
            // The row and slot templates are added inactive, so Screen and Find skip them and
            // everything under them.
            PanelShopItemIngredientTemplate row = Add<PanelShopItemIngredientTemplate>("Row", ingredients.transform, false);
            ingredients.panelTemplateRectTransform = row.GetComponent<RectTransform>();
            row.imgIcon = Add<Image>("RowIcon", row.transform);
            row.textName = Add<Text>("RowName", row.transform);
            row.textCount = Add<Text>("RowCount", row.transform);
            buttons["AddGold"] = shop.AddGold;
            buttons["Buy"] = select.Buy;
            buttons["InventoryFullOk"] = items.PanelInventoryIsFullHide;
            // The loop variable is copied because every lambda would otherwise share i and see 5
            // after the loop; with the copy, Pick2 calls Select(2).
            for (int i = 0; i < 5; i++)
            {
                int index = i;
                buttons["Pick" + i] = () => select.Select(index);
            }

            PanelShopGold gold = shop.shopGold = Add<PanelShopGold>("Gold", shop.transform, false);
            gold.panelLoading = gold.gameObject.AddComponent<PanelWaitLoading>();
            gold.RewardPanel = reward;
            gold.SalesAddon = shop.GetComponent<SalesPanelAddon>();
            gold.panelContentRectTransform = Add("Slots", gold.transform).GetComponent<RectTransform>();
            PanelShopSlotTemplate slot = Add<PanelShopSlotTemplate>("Slot", gold.transform, false);
            gold.panelTemplateRectTransform = slot.GetComponent<RectTransform>();
            gold.panelTemplateRectTransform.sizeDelta = new Vector2(200, 300);
            slot.panelShopGold = gold;
            slot.textName = Add<Text>("SlotName", slot.transform);
            slot.textGives = Add<Text>("SlotGives", slot.transform);
            return gold;
        }

        /// <summary> Runs one of the player's actions and a frame, and returns what the screen then shows </summary>
        public string Play(string line)
        {
            // Splits into at most three words, the third keeping any further spaces: set Quality 2
            // gives set, Quality and 2. A one-word line leaves name empty.
            string[] words = line.Trim().Split(' ', 3);
            string name = words.Length > 1 ? words[1] : "";
            // A tap runs a registered button first and only looks for an active object of that
            // name holding a shop slot when no button matches. A set needs all three words and a
            // value Set accepts; any line that fits no branch is printed as Unknown and runs no
            // handler.
            if (words[0] == "tap" && buttons.TryGetValue(name, out Action press))
                press();
            else if (words[0] == "tap" && Find(name)?.GetComponent<PanelShopSlotTemplate>() is PanelShopSlotTemplate slot)
                slot.Buy();
            else if (words[0] == "set" && words.Length == 3 && controls.TryGetValue(name, out var control) && Set(control.control, words[2]))
                control.handler();
            else if (words[0] == "find" && ParseObjects.instance.items.GetTemplate(name) is ItemTemplate item)
                shop.SelectItem(item);
            else
                Console.WriteLine("Unknown: " + line);
            // The frame runs even after an unknown line, so the returned screen reflects the frame
            // just run.
            Engine.RunFrame();
            return Screen();
        }

        /// <summary>
        /// Returns false and leaves the control untouched when the value doesn't fit its type: a
        /// toggle takes only on or off, a slider an invariant-culture number such as 0.5 (0,5
        /// fails), a dropdown an index from 0 to options.Count - 1.
        /// </summary>
        static bool Set(Selectable control, string value)
        {
            if (control is Toggle toggle && (value == "on" || value == "off"))
                toggle.isOn = value == "on";
            else if (control is Slider slider && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
                slider.value = number;
            else if (control is Dropdown dropdown && int.TryParse(value, out int index) && index >= 0 && index < dropdown.options.Count)
                dropdown.value = index;
            else
                return false;
            return true;
        }

        public string Screen()
        {
            // Lists the active objects in depth-first order, one line per Text, Toggle, Slider or
            // Image each holds, then a summary of balances, inventory, pets, the player's position
            // and the number of logged actions.
            StringBuilder screen = new StringBuilder();
            foreach (GameObject go in Engine.Roots.SelectMany(Active))
            {
                if (go.GetComponent<Text>() is Text text)
                    screen.AppendLine(go.name + ": " + text.text);
                if (go.GetComponent<Toggle>() is Toggle toggle)
                    screen.AppendLine(go.name + ": " + (toggle.isOn ? "on" : "off"));
                if (go.GetComponent<Slider>() is Slider slider)
                    screen.AppendLine(go.name + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture) + (slider.interactable ? "" : " (locked)"));
                if (go.GetComponent<Image>() is Image image)
                    screen.AppendLine(go.name + ": " + (image.sprite == null ? "no image" : image.sprite.name));
            }
            Vector3 at = SceneIsland.instance.player.position;
            // Each inventory slot prints as its name and count, so two Wood stacks of 50 and 10
            // show as Wood 50, Wood 10.
            screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "Gold {0}, eggs {1}, no ads {2}, inventory [{3}], pets [{4}], player at ({5}, {6}, {7}), actions {8}",
                Balance.golds, Balance.crystalEggs, Balance.noAds ? "yes" : "no",
                string.Join(", ", MyPlayer.instance.slots.Select(s => s.name + " " + s.count)), string.Join(", ", MyPlayer.instance.pets),
                at.x, at.y, at.z, AtomicActionChecker.Actions.Count));
            return screen.ToString();
        }

        /// <summary> The first active object of that name </summary>
        public GameObject Find(string name)
        {
            return Engine.Roots.SelectMany(Active).FirstOrDefault(go => go.name == name);
        }

        /// <summary>
        /// Yields an active object and then, recursively, its active descendants in child order; an
        /// inactive object ends its whole branch, so objects under it are skipped even when their
        /// own activeSelf is true.
        /// </summary>
        static IEnumerable<GameObject> Active(GameObject go)
        {
            if (!go.activeSelf)
                yield break;
            yield return go;
            for (int i = 0; i < go.transform.childCount; i++)
                foreach (GameObject child in Active(go.transform.GetChild(i).gameObject))
                    yield return child;
        }

        /// <summary>
        /// Gives the parent a ToggleGroup, registers each named toggle as a control with the same
        /// handler and turns the first on; names must not be empty, or toggles[0] throws.
        /// </summary>
        Toggle[] Toggles(Transform parent, Action handler, params string[] names)
        {
            ToggleGroup group = parent.gameObject.AddComponent<ToggleGroup>();
            Toggle[] toggles = names.Select(name => Control<Toggle>(name, parent, handler)).ToArray();
            foreach (Toggle toggle in toggles)
                toggle.group = group;
            toggles[0].isOn = true;
            return toggles;
        }

        T Control<T>(string name, Transform parent, Action handler) where T : Selectable, new()
        {
            T control = Add<T>(name, parent);
            // A repeated name replaces the earlier control in the lookup.
            controls[name] = (control, handler);
            return control;
        }

        static Text Label(string name, Transform parent, string text)
        {
            Text label = Add<Text>(name, parent);
            label.text = text;
            return label;
        }

        static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
        {
            return Add(name, parent, active).AddComponent<T>();
        }

        /// <summary>
        /// The object is parented before its active state is set; one added inactive hides itself
        /// and everything later put under it from Screen and Find.
        /// </summary>
        static GameObject Add(string name, Transform parent, bool active = true)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            go.SetActive(active);
            return go;
        }
    }
}
