/*
 * Checks the thresholds and branches behind the Battle flows. These are double pickups, the
 * crystal cost of continuing, removed ads, the review popup's restart count, hell time during
 * death, the earn-coin delay, late Start on a hidden panel and paid store purchases. Each test
 * drives a Play to the right screen, mostly through BattleTests.Dead, after setting one saved
 * value or flag.
 */
using BELLERIA;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Tests.Play;
using static Tests.BattleTests;

namespace Tests
{
    /// <summary>The rules and branches that the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void DoubleFlagCountsEachPickupTwice()
        {
            // With the saved double flag, one pickup adds 2 to the run count, the label and the
            // saved remainder.
            using var play = new Play(savedPrefs: new[] { "IsDoubleCrystal", "True" }).Started();
            play.Until(() => Find<DataManager>().GetCurrentJem() > 0, 400);
            Assert.Equal(2, Find<DataManager>().GetCurrentJem());
            Assert.Equal("2", Text("CrystalCount"));
            Assert.Equal(2, PlayerPrefs.GetInt("RemainCrystalCount"));
        }

        [Fact]
        public void ContinueForCrystalsIsRefusedWhenShort()
        {
            // 29 is one short of the 30 a continue costs, so nothing is taken and no revive is
            // counted.
            using var play = Dead(new Play(savedPrefs: new[] { "RemainCrystalCount", "29" }).Started()).Do("click TouchContinueCrystal", "frames 1");
            Assert.True(Shown("ContinueUI"));
            Assert.Equal(29, PlayerPrefs.GetInt("RemainCrystalCount"));
            Assert.Equal(0, Find<DataManager>().GetReviveCount());
        }

        [Fact]
        public void RemovedAdsSkipTheInterstitialAndHideTheRemoveButton()
        {
            // No interstitial is logged at death or at restart.
            using var play = Dead(new Play(savedPrefs: new[] { "RemoveADS", "True" }).Started()).Do("click TouchRestart");
            Assert.DoesNotContain("[ads] InterstitialAd", play.Log);
            Assert.False(Shown("BuyRemoveADS"));
        }

        [Fact]
        public void ReviewPopUpComesOnceAfterEnoughRestartsAndLeadsToTheStore()
        {
            // With 4 saved restarts, the next play click shows the review popup over the restart
            // screen instead of starting. Answering yes twice opens the store page.
            using var play = Dead(new Play(savedPrefs: new[] { "RestartCount", "4" }).Started()).Do("click TouchRestart", "click TouchPlayButton", "frames 1");
            Assert.True(Shown("ReviewPopUp01") && Shown("RestartUI"));
            Assert.Equal("Are you enjoying the game?", Text("EnjoyGameText"));
            play.Do("click TouchReviewPopUp01Yes", "click TouchReviewPopUp02Yes");
            Assert.Contains("OpenURL: market://details?id=", play.Log);
            Assert.False(Shown("ReviewPopUp01") || Shown("ReviewPopUp02"));
            // The following click starts the run, and RestartCount ends at 5, so it rose only once
            // over the two clicks.
            play.Do("click TouchPlayButton", "frames 2");
            Assert.True(Shown("BattleUI") && !Shown("RestartUI"));
            Assert.Equal(5, PlayerPrefs.GetInt("RestartCount"));
        }

        [Fact]
        public void ReviewPopUpWaitsForMoreRestarts()
        {
            // With 3 saved restarts the popup does not appear and the run starts at once.
            using var play = Dead(new Play(savedPrefs: new[] { "RestartCount", "3" }).Started()).Do("click TouchRestart", "click TouchPlayButton", "frames 2");
            Assert.True(Shown("BattleUI") && !Shown("ReviewPopUp01"));
        }

        [Fact]
        public void HellTimeStopsWhileThePlayerIsDead()
        {
            using var play = Dead(new Play().Started());
            // The remaining hell time stays frozen while the popup is up.
            float remain = Find<DataManager>().gameData.remainHellTime;
            play.Do("frames 50");
            Assert.Equal(remain, Find<DataManager>().gameData.remainHellTime);
        }

        [Fact]
        public void EarnCoinDelayRunsOutAndTheButtonComesBack()
        {
            // A 1 s delay, set before the run, is still on after one frame and over after 51 more.
            using var play = Dead(new Play().Started("set ADSManager.delayADSTime 1")).Do("click TouchRestart", "click TouchADSEarnCoint", "frames 1");
            Assert.True(ADSManager.ins.isDelayADS);
            play.Do("frames 51");
            Assert.False(ADSManager.ins.isDelayADS);
            play.Do("click TouchPlayButton", "frames 10");
            // Once the delay has ended, the next restart screen shows the button again.
            Dead(play).Do("click TouchRestart");
            Assert.True(Shown("TouchADSEarnCoint"));
        }

        [Fact]
        public void HiddenPanelGetsItsStartOnlyOnceShown()
        {
            using var play = new Play().Do("frames 1");
            // The restart panel is inactive at load, so its Start has not filled the label. Even
            // after the panel is shown, the text fills only on the next frame.
            Assert.Equal("", Text("StoreText"));
            Dead(play.Started()).Do("click TouchRestart");
            Assert.Equal("", Text("StoreText"));
            play.Do("frames 1");
            Assert.Equal("Shop", Text("StoreText"));
        }

        [Fact]
        public void PaidPurchasesGrantCrystalsTheDoubleFlagRemovedAdsAndRestore()
        {
            using var play = Dead(new Play().Started()).Do("click TouchRestart", "click ActiveShopUI", "frames 1");
            // Setting StandInStore.paid makes the purchases that follow succeed.
            StandInStore.paid = true;
            play.Do("click BuyCrystal5280", "click BuyDoubleValue");
            Assert.Equal("5280", Text("CrystalRemain"));
            Assert.True(Find<DataManager>().GetDoubleCrystal() && Shown("ActiveAddValuex2") && !Shown("DeactiveAddValuex2"));
            play.Do("click BackButton", "click BuyRemoveADS");
            Assert.False(Shown("BuyRemoveADS"));
            // Clears the saved flag so RestorePurchases must set it again. Crystals stay at 5280,
            // so the restore does not grant the crystal purchase a second time.
            PlayerPrefs.SetString("RemoveADS", "False");
            play.Do("click ActiveShopUI", "call ShopUIManager.RestorePurchases");
            Assert.True(Find<DataManager>().GetRemoveADS());
            Assert.Equal(5280, Find<DataManager>().GetRemainCrystal());
        }
    }
}
