/*
 * Drives the settings window through Play's scripted taps and set commands, and checks what each
 * control changes. That covers MyGameManager's stored values, the engine stubs' state, the save
 * slot's cloud name, the log and the next scene. Tests that need stored values or the market in
 * place before startup set them and then build their own Scene. The rest use the shared scene.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using Survival.Incendent;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SettingsTests : GameTest
    {
        [Fact]
        public void StoredSettingsApplyAtStartAndShowOnEachOpening()
        {
            MyGameManager.fog = false;
            MyGameManager.qualityLevel = 2;
            MyGameManager.musicVolume = 0.4f;
            // The Scene is built after the values are set, so these asserts check that startup
            // applied them.
            Scene started = new Scene();
            Assert.False(RenderSettings.fog);
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Assert.Equal(0.4f, MyMusic.volume);

            Shown("Music: 0.40", started.Play("tap Settings"));
            // The stored volume changes while the window is shut, and the second opening must show
            // 0.20, so the window reads the value on each opening.
            MyGameManager.musicVolume = 0.2f;
            started.Play("tap Close");
            Shown("Music: 0.20", started.Play("tap Settings"));
            // Whole-line matching counts only the plain interstitial of the CytarenSdk stub, not
            // MyAppodeal's lines, which carry a placement.
            Assert.Equal(2, log.ToString().Split(Environment.NewLine).Count(line => line == "Ad: interstitial"));
        }

        [Fact]
        public void VolumeSlidersSetTheMusicAndTheSound()
        {
            Play("tap Settings", "set Music 0.3", "set Sound 0.6");
            Assert.Equal(0.3f, MyGameManager.musicVolume);
            Assert.Equal(0.3f, MyMusic.volume);
            Assert.Equal(0.6f, MyGameManager.soundVolume);
            Assert.Equal(0.6f, MySound.volume);
        }

        [Fact]
        public void SensitivityIsMappedOntoItsRangeAndSent()
        {
            int sent = 0;
            WorldEvents.CameraSesitivityChanged += sensitivity => sent = sensitivity;
            Play("tap Settings", "set Sensitivity 0.5");
            // A slider value of 0.5 is stored and sent as 35, and both paths must give the same
            // number.
            Assert.Equal(35, MyGameManager.cameraSesitivity);
            Assert.Equal(35, sent);
        }

        [Fact]
        public void FogAndAutoTargetToggles()
        {
            Play("tap Settings", "set Fog off", "set AutoTarget off");
            Assert.False(RenderSettings.fog);
            Assert.False(MyGameManager.autoTarget);
            Play("set Fog on");
            Assert.True(RenderSettings.fog);
        }

        [Fact]
        public void AutoDistanceIsTheToggleInvertedAndUnlocksTheDistance()
        {
            MyGameManager.autoDistance = true;
            Play("tap Settings", "set AutoDistance on", "set Distance 1");
            // Turning the toggle on leaves autoDistance false, so the toggle shows the flag
            // inverted. The Distance slider is then enabled, and 1 reaches MaxCameraDistance.
            Assert.False(MyGameManager.autoDistance);
            Assert.True(scene.Find("Distance").GetComponent<Slider>().interactable);
            Assert.Equal(MyGameManager.MaxCameraDistance, MyGameManager.cameraDistance);
        }

        [Fact]
        public void StoredSensitivityAndDistanceShowOnTheSliders()
        {
            MyGameManager.cameraSesitivity = MyGameManager.MaxCameraSesitivity;
            MyGameManager.cameraDistance = MyGameManager.MinCameraDistance;
            MyGameManager.autoDistance = true;
            string screen = Play("tap Settings");
            // Maximum sensitivity shows as 1.00 and minimum distance as 0.00. With autoDistance
            // true, AutoDistance shows off and the Distance slider is locked.
            foreach (string line in new[] { "Sensitivity: 1.00", "AutoDistance: off", "Distance: 0.00 (locked)" })
                Shown(line, screen);
        }

        [Fact]
        public void QualityDropdownSetsTheLevelUnderLocalizedNames()
        {
            Shown("QualityCaption: High", Play("tap Settings", "set Quality 2"));
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            // Switching the language relabels the caption and keeps the chosen level.
            Shown("QualityCaption: Высокое", Play("tap Flag"));
        }

        [Fact]
        public void TheFlagCyclesTheLanguagesAndWraps()
        {
            Shown("Flag: Russian", Play("tap Settings", "tap Flag"));
            Shown("Name: Дерево", Play("tap Shop"));
            // A second Flag tap wraps back to English, checked on Localization as well as on the
            // flag.
            Shown("Flag: English", Play("tap Settings", "tap Flag"));
            Assert.Equal(Language.English, Localization.instance.Lang);
        }

        [Fact]
        public void TheCloudToggleLinksAndUnlinksTheSlot()
        {
            // The slot's cloud name is emptied first, so turning the toggle on must fill it
            // through CloudSavePicker. Each state is checked again after the window is reopened.
            SaveController.SetCloudFileName(SaveController.CurrentSlot, string.Empty);
            Play("tap Settings", "set Cloud on");
            Assert.NotEqual(string.Empty, SaveController.GetCloudFileName(SaveController.CurrentSlot));
            Shown("Cloud: on", Play("tap Close", "tap Settings"));
            Play("set Cloud off");
            Assert.Equal(string.Empty, SaveController.GetCloudFileName(SaveController.CurrentSlot));
            Shown("Cloud: off", Play("tap Close", "tap Settings"));
        }

        [Fact]
        public void FDroidHasNoCloudPanel()
        {
            BuildSettings.Market = BuildSettings.MarketType.FDroid;
            Scene started = new Scene();
            started.Play("tap Settings");
            // The check is that FDroid's window holds no CloudPanel.
            Assert.Null(started.Find("CloudPanel"));
        }

        [Fact]
        public void FollowOpensTheAddresses()
        {
            Play("tap Settings", "tap VK", "tap Facebook");
            Assert.Contains("OpenURL https://vk.com/", log.ToString());
            Assert.Contains("OpenURL https://www.facebook.com/", log.ToString());
        }

        [Fact]
        public void MoveToBedPutsThePlayerOnTheBed()
        {
            Assert.Contains("player at (5, 0, 7)", Play("tap Settings", "tap Bed"));
        }

        [Fact]
        public void SaveAndExitWritesTheSaveAndLoadsTheMenu()
        {
            Balance.golds = 123;
            int actions = Actions;
            Play("tap Settings", "tap SaveExit");
            Assert.Contains("Ad: interstitial Save_And_Exit", log.ToString());
            Assert.Contains("\"golds\":123", File.ReadAllText(Path.Combine(Application.persistentDataPath, "Save0.json")));
            // Save and exit adds exactly one atomic action, an AtomicExit. It leaves the game
            // windows gone and SceneLoader loaded with Menu queued next.
            Assert.Equal(actions + 1, Actions);
            Assert.IsType<AtomicExit>(AtomicActionChecker.Actions.Last());
            Assert.Null(scene.Find("OptionsWindow"));
            Assert.Null(scene.Find("MenuQuest"));
            Assert.Null(scene.Find("Tutorial"));
            Assert.Equal("Menu", SceneLoader.NextScene);
            Assert.Equal("SceneLoader", SceneManager.LoadedScene);
        }
    }
}
