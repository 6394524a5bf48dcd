/*
 * Gives each test a fresh game: it resets the static state that outlives a test, sends console
 * output to log, builds the scene and runs one frame. Play feeds actions and returns the last
 * screen, Shown checks for a whole screen line, and Actions counts the action log.
 */
using System;
using System.IO;
using Example;
using Survival.Incendent;
using Survival.Interface.Game.Sales;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts the example's scene afresh, with an empty balance, the store unpaid, no sale,
    /// the main market and English, and reads the stand-ins' log.
    /// </summary>
    public abstract class GameTest
    {
        protected readonly StringWriter log = new StringWriter();
        protected readonly Scene scene;

        protected GameTest()
        {
            // These statics keep their values between tests, so they are reset before the scene is
            // built.
            Balance.golds = Balance.crystalEggs = 0;
            Balance.noAds = false;
            InAppStore.AnswerPaid = false;
            SalesChecker.Instance.CurrentSale.ActiveSale = null;
            BuildSettings.Market = BuildSettings.MarketType.GooglePlay;
            Localization.instance.SetLanguage("English", false);
            ParseObjects.instance.ClearShop();
            Console.SetOut(log);
            scene = new Scene();
            Engine.RunFrame();
        }

        protected string Play(params string[] lines)
        {
            // Stays null when no line is given.
            string screen = null;
            foreach (string line in lines)
                screen = scene.Play(line);
            return screen;
        }

        protected static void Shown(string line, string screen)
        {
            // Splitting on line ends makes this match a whole line, not part of one.
            Assert.Contains(line, screen.Split(Environment.NewLine));
        }

        protected static int Actions => AtomicActionChecker.Actions.Count;
    }
}
