/*
 * Keeps the settings panel's controls in step with the values stored on MyGameManager, and applies
 * those values to music and sound volume, fog, camera sensitivity, camera distance, quality level
 * and language. Most settings come in pairs. A handler copies the control's value into
 * MyGameManager, and a matching ...Update method writes the stored value back into the control and
 * applies it. UpdateAll runs the Update methods and is called from Init, from OnEnable and after a
 * quality change. The sensitivity and distance sliders map their 0..1 value onto Min..Max ranges
 * from MyGameManager. SaveAndExit starts a save, and the scene change waits for the save's
 * callback.
 */
using Survival.Incendent;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Settings
{
    public class PanelSettings : MonoBehaviour
    {
        public Slider sliderSound;
        public Slider sliderMusic;
        public Slider sliderSensitivity;
        public Toggle toggleFog;
        public Toggle toggleAutoTarget;
        public Toggle toggleCloud;
        public GameObject panelCloud;
        public Toggle toggleAutoDistance;
        public Slider sliderAutoDistance;

        /// <summary>
        /// Stays false until DropdownQualityUpdateLang has built the options from
        /// QualitySettings.names, so DropdownQualityUpdate never looks up options by index before
        /// they exist.
        /// </summary>
        bool dropdownQualityInit = false;
        public Dropdown dropdownQuality;

        public Image imglang;
        /// <summary>
        /// Each sprite's name is compared with the language name and also passed to SetLanguage,
        /// and the array order is the order SwitchLang steps through.
        /// </summary>
        public Sprite[] langLocaliz;

        /// <summary>
        /// True only while ToggleCloudUpdae writes toggleCloud.isOn, so ToggleCloud, if it is
        /// reached through that change, returns at once instead of unlinking the slot or opening
        /// slot selection.
        /// </summary>
        bool toggleNotClick = false;

        // Use this for initialization
        public void Init()
        {
            UpdateAll();
        }

        void OnEnable()
        {
            Debug.Log("+++++++++++++++++++++++++++++++++++++ AD Interstitial Settings !!");
            // An interstitial is requested on every enable, and the controls are then refreshed
            // because the stored values may have changed while the panel was hidden.
            CytarenSdk.Instance.ShowInterstitial();
            UpdateAll();
        }
        void OnDisable()
        {
            // Удаляем не используемые ассеты из памяти при закрытии окна настроек
            Resources.UnloadUnusedAssets();
        }

        void Start()
        {
            // Subscribed in Start and removed in OnDestroy, so a language change rebuilds the
            // quality option names for as long as the panel exists.
            Events.instance.AddListener<EventSetLang>(UpdateLang);
            DropdownQualityUpdateLang();
        }
        void OnDestroy()
        {
            Events.instance.RemoveListener<EventSetLang>(UpdateLang);
        }
        void UpdateLang(EventSetLang res)
        {
            DropdownQualityUpdateLang();
        }
        void DropdownQualityUpdateLang()
        {
            // One option is added per quality level in QualitySettings order, so an option's index
            // equals its quality level index, which DropdownQuality and DropdownQualityUpdate rely
            // on.
            string[] names = QualitySettings.names;
            dropdownQuality.ClearOptions();
            foreach (string name in names)
            {
                // The localization key is "#Quality" followed by the level name, so a level named
                // High is looked up as "#QualityHigh".
                Dropdown.OptionData data = new Dropdown.OptionData(Localization.GetText("#Quality" + name));
                dropdownQuality.options.Add(data);
            }
            dropdownQualityInit = true;
            // Runs after the flag is set so the selected value and caption match the newly built
            // options.
            DropdownQualityUpdate();
        }

        public void UpdateAll()
        {
            SliderMusicUpdate();
            SliderSoundUpdate();

            ToggleCloudUpdae();

            ToggleFogUpdae();
            ToggleAutoTargetUpdate();

            ToggleAutoDistanceUpdate();
            SliderAutoDistanceUpdate();

            SliderSensitivityUpdate();

            DropdownQualityUpdate();
            SwitchLangUpdate();
        }

        #region SliderMusic
        public void SliderMusic()
        {
            MyGameManager.musicVolume = sliderMusic.value;
            SliderMusicUpdate();
        }
        public void SliderMusicUpdate()
        {
            if (sliderMusic.value != MyGameManager.musicVolume)
            {
                sliderMusic.value = MyGameManager.musicVolume;
            }
            // The volume is applied on every call, even when the slider already matched the stored
            // value.
            MyMusic.volume = MyGameManager.musicVolume;
        }
        #endregion

        #region SliderSound
        public void SliderSound()
        {
            MyGameManager.soundVolume = sliderSound.value;
            SliderSoundUpdate();
        }
        public void SliderSoundUpdate()
        {
            if (sliderSound.value != MyGameManager.soundVolume)
            {
                sliderSound.value = MyGameManager.soundVolume;
            }
            MySound.volume = MyGameManager.soundVolume;
        }
        #endregion

        #region SliderSensitivity
        public void SliderSensitivity()
        {
            // Truncating cast: with Min 10, Max 50 and a slider value of 0.5 this gives (int)(40 *
            // 0.5) = 20, and adding Min gives 30. A value of 0.99 gives 39 + 10 = 49, so only 1
            // reaches Max.
            int sensitivity = (int)((MyGameManager.MaxCameraSesitivity - MyGameManager.MinCameraSesitivity) * sliderSensitivity.value);
            sensitivity += MyGameManager.MinCameraSesitivity;

            MyGameManager.cameraSesitivity = sensitivity;

            // The new sensitivity goes to the world at once instead of waiting for the panel to
            // close.
            WorldEvents.SetCameraSesitivity(MyGameManager.cameraSesitivity);
        }
        public void SliderSensitivityUpdate()
        {
            // This is the inverse of SliderSensitivity. A stored 30 in a 10..50 range gives (30 -
            // 10) / 40 = 0.5 as the slider value.
            float sensitivity = MyGameManager.cameraSesitivity - MyGameManager.MinCameraSesitivity;
            sensitivity /= MyGameManager.MaxCameraSesitivity - MyGameManager.MinCameraSesitivity;

            if (sliderSensitivity.value != sensitivity)
            {
                sliderSensitivity.value = sensitivity;
            }
            WorldEvents.SetCameraSesitivity(MyGameManager.cameraSesitivity);
        }
        #endregion

        #region ToggleFog
        public void ToggleFog()
        {
            MyGameManager.fog = toggleFog.isOn;
            ToggleFogUpdae();
        }
        public void ToggleFogUpdae()
        {
            if (toggleFog.isOn != MyGameManager.fog)
            {
                toggleFog.isOn = MyGameManager.fog;
            }
            // RenderSettings.fog is the scene-wide flag, so the change takes effect immediately.
            RenderSettings.fog = MyGameManager.fog;
        }
        #endregion

        #region ToggleCloud
        public void ToggleCloud()
        {
            if (toggleNotClick)
            {
                return;
            }
            // If the current slot has no cloud file name it is not linked, and a slot picker is
            // opened. Otherwise the link is removed by storing an empty name.
            string cloudFileName = SaveController.GetCloudFileName(SaveController.CurrentSlot);
            if (cloudFileName == string.Empty)
            {
                // The choice arrives later through SelectSlotToLoad, which stores the name and
                // resyncs the toggle.
                SaveController.SelectSlotToSave(SelectSlotToLoad);
            }
            else
            {
                SaveController.SetCloudFileName(SaveController.CurrentSlot, string.Empty);
                ToggleCloudUpdae();
            }
        }
        public void ToggleCloudUpdae()
        {
            // F-Droid builds have no cloud saves, so the cloud panel is hidden there. Elsewhere the
            // toggle shows whether the current slot is linked, without calling ToggleCloud.
            if (BuildSettings.Market == BuildSettings.MarketType.FDroid)
            {
                panelCloud.SetActive(false);
                return;
            }
            toggleNotClick = true;
            // The toggle is on exactly when the current slot has a non-empty cloud file name.
            toggleCloud.isOn = SaveController.GetCloudFileName(SaveController.CurrentSlot) != string.Empty;
            toggleNotClick = false;
        }

        void SelectSlotToLoad(string fileName)
        {
            // A null from the picker is stored as empty, which leaves the slot unlinked and the
            // toggle off after the refresh.
            if (fileName == null)
            {
                fileName = string.Empty;
            }

            SaveController.SetCloudFileName(SaveController.CurrentSlot, fileName);
            ToggleCloudUpdae();
        }
        #endregion

        #region ToggleAutoTarget
        public void ToggleAutoTarget()
        {
            // The flag is only stored here. Neither this method nor ToggleAutoTargetUpdate applies
            // it to anything else.
            MyGameManager.autoTarget = toggleAutoTarget.isOn;
        }

        public void ToggleAutoTargetUpdate()
        {
            if (toggleAutoTarget.isOn != MyGameManager.autoTarget)
            {
                toggleAutoTarget.isOn = MyGameManager.autoTarget;
            }
        }
        #endregion

        #region ToggleAutoDistance
        public void ToggleAutoDistance()
        {
            // The toggle's isOn is the negation of MyGameManager.autoDistance, so turning it on
            // sets autoDistance to false.
            MyGameManager.autoDistance = !toggleAutoDistance.isOn;
            ToggleAutoDistanceUpdate();
        }
        public void ToggleAutoDistanceUpdate()
        {
            bool autodistance = !MyGameManager.autoDistance;
            if (toggleAutoDistance.isOn != autodistance)
            {
                toggleAutoDistance.isOn = autodistance;
            }
            // The distance slider can be used only while autoDistance is false.
            sliderAutoDistance.interactable = autodistance;
        }
        #endregion

        #region SliderAutoDistance
        public void SliderAutoDistance()
        {
            // This uses the same 0..1 to Min..Max mapping and truncation as SliderSensitivity. The
            // distance goes straight to averageFPS and is not written to MyGameManager here.
            int distance = (int)((MyGameManager.MaxCameraDistance - MyGameManager.MinCameraDistance) * sliderAutoDistance.value);
            distance += MyGameManager.MinCameraDistance;

            SceneIsland.instance.averageFPS.SetCameraDistance(distance);
        }
        public void SliderAutoDistanceUpdate()
        {
            // This reads MyGameManager.cameraDistance back into the 0..1 range. In a 20..100 range
            // a distance of 60 gives 0.5.
            float distance = MyGameManager.cameraDistance - MyGameManager.MinCameraDistance;
            distance /= MyGameManager.MaxCameraDistance - MyGameManager.MinCameraDistance;
            if (sliderAutoDistance.value != distance)
            {
                sliderAutoDistance.value = distance;
            }
        }
        #endregion

        #region DropdownQuality
        public void DropdownQuality()
        {
            // The dropdown index is used directly as the quality level, which holds because the
            // options follow QualitySettings order. UpdateAll then applies the level and refreshes
            // every control.
            MyGameManager.qualityLevel = dropdownQuality.value;
            UpdateAll();
        }

        public void DropdownQualityUpdate()
        {
            int qualityLevel = QualitySettings.GetQualityLevel();
            if (qualityLevel != MyGameManager.qualityLevel)
            {
                // SetQualityLevel is called only when the active level differs from the stored
                // one.
                QualitySettings.SetQualityLevel(MyGameManager.qualityLevel);
            }

            if (dropdownQualityInit)
            {
                if (dropdownQuality.value != MyGameManager.qualityLevel)
                {
                    dropdownQuality.value = MyGameManager.qualityLevel;
                }
                // The caption is rewritten from the option text even when the value is unchanged,
                // so it shows the new language after the options are rebuilt.
                dropdownQuality.captionText.text = dropdownQuality.options[dropdownQuality.value].text;
            }
        }
        #endregion

        public void SwitchLang()
        {
            // The current language is found from the shown sprite's name, and the next index wraps
            // around. With 3 sprites, index 2 goes to 0. A name that is not found gives -1, which
            // becomes 0, the first language.
            int imgLangIndex = FindLangWithName(imglang.sprite.name);
            int nextLangIndex = (imgLangIndex + 1) % langLocaliz.Length;

            NewsLocalization.Clear();
            DinoBase.Clear();

            // The next sprite's name is passed as the language to set.
            Localization.instance.SetLanguage(langLocaliz[nextLangIndex].name, true);
            SwitchLangUpdate();
        }

        public void SwitchLangUpdate()
        {
            // If no sprite name matches the active language, the image is left as it was.
            int imgLangIndex = FindLangWithName(Localization.instance.Lang.ToString());
            if (imgLangIndex >= 0)
            {
                imglang.sprite = langLocaliz[imgLangIndex];
            }
        }

        int FindLangWithName(string langName)
        {
            for (int i = 0; i < langLocaliz.Length; i++)
            {
                // CompareTo is a culture-sensitive string comparison, and the first matching
                // sprite wins.
                if (langLocaliz[i].name.CompareTo(langName) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        #region Follow Us
        public void FollowVK()
        {
            MyOpenURL.OpenUrlVKontakte();
        }
        public void FollowFB()
        {
            MyOpenURL.OpenUrlFacebook();
        }
        #endregion

        #region Menu Control
        public void MoveToBed()
        {
            SceneIsland.instance.saveManager.SetPlayerOnBedPosition();
        }
        public void SaveAndExit()
        {
            MyAppodeal.showInterstitial("Save_And_Exit");

            // The save runs with AfterSave as its callback, while the quest menu is hidden and the
            // exit action is recorded right away with the player's x/z and the network UTC time.
            SceneIsland.instance.saveManager.SaveGame(AfterSave, false);
            SceneQuest.Instance.MenuQuest.gameObject.SetActive(false);

            AtomicActionChecker.AddAction(new AtomicExit
            {
                Position = new Coordinate
                {
                    X = SceneIsland.instance.player.position.x,
                    Z = SceneIsland.instance.player.position.z,
                },
                Time = MyNetworkTime.Instance.GetTimeUTC(),
            });
        }
        void AfterSave()
        {
            SceneOption.instance.panelOption.Close();
            SceneTutorial.instance.tutorialController.gameObject.SetActive(false);

            // NextScene is set before the loader scene is loaded, and the menu is named as the
            // destination.
            SceneLoader.NextScene = "Menu";
            UnityEngine.SceneManagement.SceneManager.LoadScene("SceneLoader");
        }
        #endregion
    }
}
