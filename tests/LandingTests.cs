/*
 * Checks the Landing scene and behaviour that spans both scenes. It covers first-start display
 * settings chosen from the screen width, the stage-select flow into Battle, and PlayerPrefs kept
 * in a file across two runs. It also covers the single SuperManager whose managers survive a scene
 * load, RuleManager scoring, admin resets and the debug label. It uses Play's helpers and reuses
 * BattleTests.Dead to reach the restart screen.
 */
using System.Linq;
using BELLERIA;
using UnityEngine;
using Xunit;
using static Tests.Play;
using static Tests.BattleTests;

namespace Tests
{
    /// <summary>What the Landing scene does, and what both scenes do.</summary>
    public class LandingTests
    {
        /// <summary>
        /// Play always passes a height of 1080. A width of 1920 maps to 1280×720, Medium and 60
        /// fps; 1000 maps to 900×506, Very Low and 40; 900 keeps 900×1080 with Ultra and no frame
        /// cap (−1).
        /// </summary>
        [Theory]
        [InlineData(1920, 1280, 720, "Medium", 60)]
        [InlineData(1000, 900, 506, "Very Low", 40)]
        [InlineData(900, 900, 1080, "Ultra", -1)]
        public void FirstStartSetsResolutionQualityAndFrameRateByScreenWidth(int width, int w, int h, string quality, int frameRate)
        {
            using var play = new Play("Landing", width: width).Do("frames 1");
            Assert.Equal((w, h), (Screen.width, Screen.height));
            Assert.Equal(quality, QualitySettings.names[QualitySettings.GetQualityLevel()]);
            Assert.Equal(frameRate, Application.targetFrameRate);
            // The stats label reports the resolution and spans the full screen width, and turning
            // stats off clears every label.
            Assert.Contains(GUI.labels, l => l.text == "해상도 : " + w + " * " + h && l.rect.width == width);
            play.Do("set AdminManager.isShowStatsDebug false", "frames 1");
            Assert.Empty(GUI.labels);
        }

        [Fact]
        public void ChoosingAStageShowsHelpAndOpensBattleAfterTheWait()
        {
            using var play = new Play("Landing").Do("click OpenStageSelect");
            Assert.True(!Shown("TitleWindow") && Shown("StageSelectWindow"));
            // Stage 1 shows 100% and stage 2 shows 0%.
            Assert.Equal(new[] { "Stage 1", "100%", "Stage 2", "0%" }, new[] { Text("Title1"), Text("Progress1"), Text("Title2"), Text("Progress2") });
            play.Do("click BackButton");
            Assert.True(Shown("TitleWindow") && !Shown("StageSelectWindow"));

            // Picking stage 1 shows the help text and a stage label.
            play.Do("click OpenStageSelect", "click MoveStage1", "frames 1");
            Assert.True(Shown("HelpDoc"));
            Assert.Equal("Drag left or right to steer the ball.", Text("TouchHelpText"));
            Assert.Contains(GUI.labels, l => l.text == "스테이지 : 1" && l.rect.width == 1920);
            // MoveStage2 is not an active button, so the click is refused and logged.
            play.Do("click MoveStage2");
            Assert.Contains("no active button MoveStage2", play.Log);
            // The Battle scene loads between 99 and 104 frames after the pick, about 2 s.
            play.Do("frames 98");
            Assert.Equal("Landing", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            play.Do("frames 5");
            Assert.Equal("Battle", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.True(Shown("StartGame"));
        }

        [Fact]
        public void SavedDataOutlivesTheRun()
        {
            // A temp file serves as the prefs store. The first Play is disposed before the second
            // opens, so the second reads what the first saved.
            var file = System.IO.Path.GetTempFileName();
            using (var first = Dead(new Play(prefs: file).Started("call DataManager.AddCrystal 4")))
                first.Do("click TouchRestart", "click SoundOnOff", "call DataManager.BuyBall 0", "call DataManager.SetRemoveADS");
            using var second = Dead(new Play(prefs: file).Started());
            second.Do("click TouchRestart", "frames 1");
            // The 4 crystals added in the first run show as both best and remaining in the second,
            // along with sound off, ball 0 owned and ads removed.
            Assert.Equal(new[] { "4", "4" }, new[] { Text("BestCrystal"), Text("RemainCrystal") });
            Assert.True(Find<DataManager>().IsSoundOff() && Find<DataManager>().IsBuyedBall(0) && Find<DataManager>().GetRemoveADS());
            System.IO.File.Delete(file);
        }

        [Fact]
        public void SuperManagerStaysOneAcrossSceneLoadsWithItsData()
        {
            using var play = new Play("Landing").Do("frames 1");
            var data = Find<DataManager>();
            var ads = Find<ADSManager>();
            // The managers captured in Landing must be the same instances after Battle loads, with
            // exactly one SuperManager and one DataManager.
            play.Do("click OpenStageSelect", "click MoveStage1", "frames 110");
            Assert.Equal("Battle", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.Single(Object.FindObjectsOfType(typeof(SuperManager)));
            Assert.Same(data, DataManager.ins);
            Assert.Same(ads, ADSManager.ins);
            Assert.Single(Object.FindObjectsOfType(typeof(DataManager)));
            Assert.True(data.isFirstStart);
        }

        [Fact]
        public void RuleManagerScoresPlayTimeBonusesRedLineAndBlocks()
        {
            // Starts the rule timer directly: 50 frames give 1 s of play time, and 10 paused
            // frames add nothing.
            using var play = new Play().Do("set RuleManager.isStartGamePlay true", "frames 50");
            var rule = Find<RuleManager>();
            Assert.Equal(1f, rule.totalGamePlayTime, 2);
            play.Do("set RuleManager.isPauseGamePlay true", "frames 10");
            Assert.Equal(1f, rule.totalGamePlayTime, 2);
            // Green +10, red +50 and a normal block −20 give 40, and a 5 s bonus time is worth 50.
            play.Do("call RuleManager.TouchGreenCrystal", "call RuleManager.TouchRedCrystal", "call RuleManager.TouchNormalBlock");
            Assert.Equal(10f + 50f - 20f, rule.totalPoint);
            play.Do("call RuleManager.TouchBonusTime 5");
            Assert.Equal(50f, rule.midTimeBonusPoint);
            // The red line adds 100 per frame, so 2 frames reach 240, and leaving the line stops
            // the gain.
            play.Do("call RuleManager.StartRedLine", "frames 2");
            Assert.Equal(40f + 2 * 100f, rule.totalPoint);
            play.Do("call RuleManager.ExitRedLine", "frames 10");
            Assert.Equal(240f, rule.totalPoint);
            // A red line left on for 200 frames has stopped adding by then.
            play.Do("call RuleManager.StartRedLine", "frames 200");
            float afterBonusTime = rule.totalPoint;
            play.Do("frames 10");
            Assert.Equal(afterBonusTime, rule.totalPoint);
        }

        [Fact]
        public void AdminCallsResetBallsAndCrystalsAndMoveTheStart()
        {
            // Admin mode moves the ball to z 40 on the first frame.
            using var play = new Play(savedPrefs: new[] { "RemainCrystalCount", "500", "BallNum00", "True", "BallNum02", "True" })
                .Do("set AdminManager.isAdminMode true", "set AdminManager.positionZ 40", "frames 1");
            Assert.Equal(40f, Ball.z);
            // ResetBall keeps ball 0 owned and unowns the rest, and ResetCrystal sets the
            // remaining crystals to zero.
            play.Do("call DataManager.ResetBall", "call DataManager.ResetCrystal");
            Assert.Equal(new[] { "True", "False" }, new[] { PlayerPrefs.GetString("BallNum00"), PlayerPrefs.GetString("BallNum02") });
            Assert.Equal(0, PlayerPrefs.GetInt("RemainCrystalCount"));
        }

        [Fact]
        public void DebugLineShowsTheTextWithItsCallersType()
        {
            using var play = new Play().Do("frames 1");
            // The label pairs the debug text with the calling type's full name.
            Assert.Contains(GUI.labels, l => l.text == "디버그 : 테스트 (BELLERIA.ShopUIManager)");
        }
    }
}
