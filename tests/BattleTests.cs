/*
 * Checks the Battle scene end to end. Each test opens a fresh Play, feeds it text commands
 * (clicks, pointer drags, frame counts, field sets and calls), then reads scene objects,
 * PlayerPrefs, audio sources and the captured log through Play's static helpers. Each frame
 * advances 0.02 s of game time, since RuleManager's play timer reaches 1.0 after 50 frames, so
 * frame counts below convert to seconds. Before, NextBlock and Dead set the ball in front of a
 * block and kill it, and LandingTests and RuleTests reuse them through using static. Each Play is
 * disposed by using, and that is where logged errors fail a test.
 */
using System.Linq;
using BELLERIA;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>What the Battle scene does, one test each.</summary>
    public class BattleTests
    {
        [Fact]
        public void StartScreenOpensThenRollsAfterTwoSeconds()
        {
            // "show" opens on the start screen, and the ball must not move before StartGame is
            // clicked.
            using var play = new Play().Do("show");
            Assert.True(Shown("StartGame") && !Shown("BattleUI") && Shown("StartCamera") && !Shown("PlayCamera"));
            Assert.Equal(Vector3.zero, Velocity);
            // Keeps the first fog particle system so its lifetime can be compared before and after
            // the start delay.
            var fog = Find<SkyEffectManager>().particles[0];

            // One frame after the click, the start sound, the 1 s fog lifetime and the animator
            // trigger are already set.
            play.Do("click StartGame", "frames 1");
            Assert.True(Obj("StartSound").GetComponent<AudioSource>().isPlaying);
            Assert.Equal(1f, fog.main.startLifetime.constant);
            Assert.Equal("StartGame", Find<StartUIManager>().anim.lastTrigger);

            // 1 + 98 frames is 1.98 s, still short of the wait, so BattleUI stays hidden. After 20
            // more frames (2.38 s) the cameras must have switched, the fog must be at 4 and the
            // ball must be rolling forward.
            play.Do("frames 98");
            Assert.False(Shown("BattleUI"));
            play.Do("frames 20");
            Assert.True(Shown("BattleUI") && Shown("PlayCamera"));
            Assert.Equal(4f, fog.main.startLifetime.constant);
            Assert.True(Ball.z > 0.1f);
        }

        [Fact]
        public void DraggingPushesTheBallSidewaysUntilReleased()
        {
            // The pointer starts in the middle of the 1920×1080 screen and moves 200 px right.
            // After 10 frames the ball has drifted right with positive sideways velocity.
            using var play = new Play().Started().Do("press 960 540", "frames 2", "move 1160 540", "frames 10");
            Assert.True(Ball.x > 0.1f && Velocity.x > 0);
            float pushed = Velocity.x;
            // Releasing lets the sideways velocity decay instead of holding it.
            play.Do("release", "frames 20");
            Assert.True(Velocity.x < pushed);

            // A second drag, 400 px to the left, must reverse the push.
            play.Do("press 960 540", "frames 2", "move 560 540", "frames 30");
            Assert.True(Velocity.x < 0);
        }

        [Fact]
        public void CourseChainsPacksAheadAndDropsTheOldest()
        {
            // God mode keeps the ball alive so it can run far enough for new packs to be created.
            using var play = new Play().Started("set AdminManager.isGodMode true");
            var sectors = Find<SectorRandomEvent>().sectorEvents;
            Assert.Equal(5, sectors.Count);
            Assert.Equal(TagManager.SectorType.Start, sectors[0].sectorType);
            // The opening course is one start sector followed by a pack of three play sectors and
            // an end sector.
            Assert.Equal(new[] { TagManager.SectorType.Play, TagManager.SectorType.Play, TagManager.SectorType.Play, TagManager.SectorType.End },
                sectors.Skip(1).Select(s => s.sectorType));
            // Each sector must begin exactly where the previous one ends (the field names are kept
            // as spelled).
            for (int i = 1; i < sectors.Count; i++) Assert.Equal(sectors[i - 1].endPositiion, sectors[i].startPositiion);

            // Runs until the ball passes z 261 (20 + 3 × 80 + 1), allowing up to 2000 frames.
            play.Until(() => Ball.z > 20 + 3 * 80 + 1, 2000);
            Assert.Equal(0f, Ball.y);
            // 17 entries is the first 5 plus three more packs of four. Entries 1 to 8 are the two
            // oldest packs and compare equal to null, because Unity's == treats destroyed objects
            // as null. The start sector and all newer sectors must still be active.
            Assert.Equal(17, sectors.Count);
            Assert.True(sectors.Skip(1).Take(8).All(s => s == null), "the two oldest packs are destroyed");
            Assert.True(sectors.Skip(9).Prepend(sectors[0]).All(s => s.gameObject.activeInHierarchy));
        }

        [Fact]
        public void GroundHoldsTheBallUntilSteeredOffAndTheKillZoneFollows()
        {
            // After 100 frames on flat ground the ball still sits at y 0.
            using var play = new Play().Started("set AdminManager.isGodMode true").Do("frames 100");
            Assert.Equal(0f, Ball.y);
            // Tilts the ball 90° about X. One frame later its Rigidbody constraints must be
            // exactly the Y-position freeze.
            Find<CharacterAI>().transform.rotation = new Quaternion(0.7071f, 0, 0, 0.7071f);
            play.Do("frames 1");
            Assert.Equal(RigidbodyConstraints.FreezePositionY, Find<CharacterAI>().rb.constraints);
            // A 600 px drag to the right for 40 frames steers the ball off the side, and it must
            // then fall below y −2 within 200 frames.
            play.Do("press 960 540", "frames 2", "move 1560 540", "frames 40", "release");
            play.Until(() => Ball.y < -2f, 200);
            // The kill zone's z must match the ball's to one decimal place, and the fall must
            // bring up ContinueUI even in god mode.
            Assert.Equal(Ball.z, Find<KillZoneManager>().transform.position.z, 1);
            play.Until(() => Shown("ContinueUI"), 200);
        }

        [Fact]
        public void EnteringAGroupReleasesItsCrystalsOneAfterAnother()
        {
            using var play = new Play().Started();
            // Watches the crystal group of the first play sector, whose crystals all start
            // inactive.
            var group = Find<SectorRandomEvent>().sectorEvents[1].GetComponentInChildren<CrystalManager>();
            var crystals = group.crystalEvents;
            Assert.All(crystals, c => Assert.False(c.gameObject.activeSelf));
            // Once isStartEvent turns true, only the first crystal is active, and it is placed
            // above y 4.
            play.Until(() => group.isStartEvent, 400);
            Assert.Equal(1, crystals.Count(c => c.gameObject.activeSelf));
            Assert.True(crystals[0].transform.position.y > 4f);
            // Six frames (0.12 s) later a second crystal is released. After 40 more frames all
            // crystals are active and at their end positions.
            play.Do("frames 6");
            Assert.Equal(2, crystals.Count(c => c.gameObject.activeSelf));
            play.Do("frames 40");
            Assert.All(crystals, c => Assert.True(c.gameObject.activeSelf && c.transform.position == c.eventEndPosition));

            var random = Find<SectorRandomEvent>();
            var prefab = random.prefabSectorEventsInPlay.First(s => s.name == "PlayCrystal");
            // Builds a sector from the PlayCrystal prefab with its crystal group inactive.
            // GetComponentInChildren(true) includes inactive children, and the group must still
            // have listed its three crystals.
            prefab.GetComponentInChildren<CrystalManager>(true).gameObject.SetActive(false);
            var hidden = random.CreateSector(prefab).GetComponentInChildren<CrystalManager>(true);
            Assert.Equal(3, hidden.crystalEvents.Count);
            hidden.gameObject.SetActive(true);
            hidden.crystalEvents[0].gameObject.SetActive(true);
            // Touching a crystal of this group has no assertion, so the test passes only if
            // nothing logs an error, which Play.Dispose checks.
            hidden.crystalEvents[0].TouchEvent();
        }

        [Fact]
        public void PickingUpACrystalCountsItEverywhereAndReportsAchievements()
        {
            // A saved total of 199 and a run count of 99 put a single pickup exactly on the 100
            // and 200 marks.
            using var play = new Play(savedPrefs: new[] { "AccumulateCrystalPoint", "199" }).Started("set DataManager.CurrentGameCrystal 99");
            var crystal = Find<SectorRandomEvent>().sectorEvents[1].GetComponentInChildren<CrystalManager>().crystalEvents[0];
            // The pickup must raise the run count to 100, the remaining crystals from 0 to 1 and
            // the saved total to 200. It must also report both the crystal and score achievements.
            play.Until(() => Find<DataManager>().GetCurrentJem() == 100, 400);
            Assert.Equal("100", Text("CrystalCount"));
            Assert.Equal(1, PlayerPrefs.GetInt("RemainCrystalCount"));
            Assert.Equal(200, PlayerPrefs.GetInt("AccumulateCrystalPoint"));
            Assert.True(Obj("GetSound").GetComponent<AudioSource>().isPlaying);
            Assert.Equal("Touch", crystal.GetComponentInChildren<Animator>().lastTrigger);
            Assert.Contains("ACHIEVEMENT_ID_CRYSTAL_1", PlayGamesPlatform.Instance.achievements.Keys);
            Assert.Contains("ACHIEVEMENT_ID_SCORE_1", PlayGamesPlatform.Instance.achievements.Keys);
            // The touched crystal stays active through 74 frames (1.48 s) and is gone by 76 (1.52
            // s).
            play.Do("frames 74");
            Assert.True(crystal.gameObject.activeSelf);
            play.Do("frames 2");
            Assert.False(crystal.gameObject.activeSelf);
        }

        /// <summary>Puts the ball just before the block, on its line.</summary>
        static void Before(Block block)
        {
            // Moves the ball only along z, so it keeps the block's x and y and rolls straight into
            // it.
            Find<CharacterAI>().transform.position = block.transform.position - new Vector3(0, 0, 1f);
        }

        static Block NextBlock(bool isNonDamage)
        {
            // Returns the first active block, in Engine.Objects order, with the requested damage
            // flag. First throws if there is none.
            return Engine.Objects.Select(o => o.GetComponent<Block>()).First(b => b != null && b.gameObject.activeInHierarchy && b.isNonDamageBlock == isNonDamage);
        }

        [Fact]
        public void BlocksKillExceptSafeOnesSuperModeAndGodMode()
        {
            using var play = new Play().Started();
            // A safe block must only log the collision, not kill the ball.
            var safe = NextBlock(true);
            Before(safe);
            play.Do("frames 20");
            Assert.False(Shown("ContinueUI"));
            Assert.Contains("충돌 : SafeBlock", play.Log);

            var block = NextBlock(false);
            // In super mode the block that is hit is removed instead of the ball dying.
            Find<BELLERIA.CharacterInfo>().shildInfo.isSuperMode = true;
            Before(block);
            play.Do("frames 20");
            Assert.False(block.gameObject.activeSelf || Shown("ContinueUI"));

            Find<BELLERIA.CharacterInfo>().shildInfo.isSuperMode = false;
            // With one heart, the first hit takes hearts to 0 but leaves the ball visible.
            // Stepping back one unit makes it hit again, and that hit must bring up ContinueUI
            // within 30 frames.
            Find<BELLERIA.CharacterInfo>().hearts = 1;
            block = NextBlock(false);
            Before(block);
            play.Until(() => Find<BELLERIA.CharacterInfo>().hearts == 0, 30);
            Assert.True(Find<CharacterAI>().GetComponent<MeshRenderer>().enabled);
            Find<CharacterAI>().transform.position -= new Vector3(0, 0, 1f);
            play.Until(() => Shown("ContinueUI"), 30);
        }

        [Fact]
        public void GodModePassesBlocksAndTheCameraHidesThem()
        {
            // The ball must get 10 units past a lethal block without dying, and the block's
            // renderer must then be turned off within 200 frames.
            using var play = new Play().Started("set AdminManager.isGodMode true");
            var block = NextBlock(false);
            Before(block);
            play.Until(() => Ball.z > block.transform.position.z + 10, 200);
            Assert.False(Shown("ContinueUI"));
            play.Until(() => !block.GetComponent<MeshRenderer>().enabled, 200);
        }

        [Fact]
        public void FirstDeathOffersToContinueAndShowsTheAdASecondLater()
        {
            using var play = new Play().Started();
            Before(NextBlock(false));
            // Death hides the ball's mesh and starts the destroy effect and the die sound.
            play.Until(() => Find<CharacterAI>().GetComponent<MeshRenderer>().enabled == false, 30);
            Assert.True(Find<CharacterEffectManager>().destoryEffect.isPlaying);
            Assert.True(Find<CharacterAI>().dieSound.isPlaying);
            // Six frames later the continue popup is up over BattleUI with the ball stopped, and
            // no interstitial has been logged yet.
            play.Do("frames 6");
            Assert.True(Shown("ContinueUI") && !Shown("RestartUI"));
            Assert.Equal(Vector3.zero, Velocity);
            Assert.True(Shown("BattleUI"));
            Assert.DoesNotContain("[ads] InterstitialAd", play.Log);
            // 50 more frames (1 s) must log the interstitial and hide BattleUI.
            play.Do("frames 50");
            Assert.Contains("[ads] InterstitialAd", play.Log);
            Assert.False(Shown("BattleUI"));
            Assert.Equal(Vector3.zero, Velocity);
        }

        /// <summary>Dies at the first lethal block and waits for the popup that follows.</summary>
        public static Play Dead(Play play)
        {
            // Waits up to 30 frames for either popup, then 60 more frames (1.2 s). That is past
            // the point where the first-death test sees the interstitial logged, 56 frames after
            // death. Returns the same Play for chaining.
            Before(NextBlock(false));
            return play.Until(() => Shown("ContinueUI") || Shown("RestartUI"), 30).Do("frames 60");
        }

        [Fact]
        public void ContinueForCrystalsRevivesTheBallWhichPassesBlocksForTheReviveTime()
        {
            // Starts with 40 saved crystals; continuing costs 30 and leaves 10.
            using var play = Dead(new Play(savedPrefs: new[] { "RemainCrystalCount", "40" }).Started());
            float z = Ball.z;
            play.Do("click TouchContinueCrystal", "frames 1");
            Assert.Equal(10, PlayerPrefs.GetInt("RemainCrystalCount"));
            Assert.True(!Shown("ContinueUI") && Shown("BattleUI") && Shown("ReviveEffect"));
            // The revive puts the ball back at x 0.
            Assert.Equal(0f, Ball.x);
            // A lethal block right ahead must not kill the ball in the next 50 frames, so the
            // revive grants passage for at least 1 s.
            Before(NextBlock(false));
            play.Do("frames 50");
            Assert.False(Shown("ContinueUI") || Shown("RestartUI"));
            Assert.True(Ball.z > z);
        }

        [Fact]
        public void ContinueByRewardedAdThenTheSecondDeathGoesToTheRestartScreen()
        {
            using var play = Dead(new Play().Started());
            // The popup stays up until the next frame runs.
            play.Do("click TouchContinueADS");
            Assert.True(Shown("ContinueUI"));
            play.Do("frames 1");
            Assert.False(Shown("ContinueUI"));
            // Exactly one revive is counted.
            Assert.Equal(1, Find<DataManager>().GetReviveCount());

            // A second death 160 frames (3.2 s) later skips the continue offer and shows
            // RestartUI.
            Dead(play.Do("frames 160"));
            Assert.True(Shown("RestartUI") && !Shown("ContinueUI"));
        }

        [Fact]
        public void PauseStopsTimeAndResumeBringsItBack()
        {
            // Pausing sets timeScale to 0, so 20 frames must leave the ball's z unchanged.
            // Resuming must restore 1 and let the ball move again.
            using var play = new Play().Started().Do("click Pause", "frames 1");
            float z = Ball.z;
            Assert.Equal(0f, Time.timeScale);
            Assert.True(Shown("PauseUI"));
            play.Do("frames 20");
            Assert.Equal(z, Ball.z);
            play.Do("click PauseReleas", "frames 10");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Shown("PauseUI"));
            Assert.True(Ball.z > z);
        }

        [Fact]
        public void HellTimeRaisesTheTimeScaleEachTickButNotWhilePaused()
        {
            using var play = new Play();
            // The hell-time settings are changed on the live gameData before the run starts, so
            // the run uses a 1 s hell time and 0.5 s ticks.
            var data = Find<DataManager>().gameData;
            data.hellTime = 1f;
            data.tickHellTime = 0.5f;
            play.Started("set AdminManager.isGodMode true").Do("frames 50");
            // At 50 frames (1 s) the scale is still 1, and 30 frames later it must be 1.1 to three
            // decimals.
            Assert.Equal(1f, Time.timeScale);
            play.Do("frames 30");
            Assert.Equal(1.1f, Time.timeScale, 3);
            // After 100 paused frames and a resume, timeScale reads 1. The remaining tick time is
            // compared at one decimal and must round to 0.4 (0.5 − 0.08), so the paused frames did
            // not count down the tick.
            play.Do("click Pause", "frames 100", "click PauseReleas");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(0.5f - 0.02f * 4, data.remainTickHellTime, 1);
        }

        [Fact]
        public void RestartScreenShowsTheRunSavesTheBestAndPlaysAgain()
        {
            // Saved remaining 5 and best 2 against a run of 3: the restart screen must show 5, 3
            // and a new best of 3, and save that best.
            using var play = Dead(new Play(savedPrefs: new[] { "RemainCrystalCount", "5", "BestCrystalPoint", "2" }).Started("set DataManager.CurrentGameCrystal 3"));
            play.Do("click TouchRestart", "frames 1");
            Assert.Equal(new[] { "5", "3", "3" }, new[] { Text("RemainCrystal"), Text("RunCrystal"), Text("BestCrystal") });
            Assert.Equal(3, PlayerPrefs.GetInt("BestCrystalPoint"));
            Assert.Equal(new[] { "Score", "Best", "Shop" }, new[] { Text("ScoreLabel"), Text("BestScoreLabel"), Text("StoreText") });

            // The sound toggle stops the BGM, swaps the sprite and stores the flag, and a second
            // click plays the BGM again.
            play.Do("click SoundOnOff");
            Assert.False(Obj("SoundManager").GetComponent<AudioSource>().isPlaying);
            Assert.Equal("SoundOff", Obj("SoundOnOff").GetComponent<UnityEngine.UI.Image>().sprite.name);
            Assert.True(Find<DataManager>().IsSoundOff());
            play.Do("click SoundOnOff");
            Assert.True(Obj("SoundManager").GetComponent<AudioSource>().isPlaying);

            // The earn-coin ad adds 6 crystals (5 to 11), hides its button and starts the ad
            // delay.
            play.Do("click TouchADSEarnCoint", "frames 1");
            Assert.Equal("11", Text("RemainCrystal"));
            Assert.True(!Shown("TouchADSEarnCoint") && Find<ADSManager>().isDelayADS);

            play.Do("click ShowAchievementUI", "click ShowLeaderboardUI");
            Assert.Contains("[sign-in] achievements shown", play.Log);
            Assert.Contains("[sign-in] leaderboard shown", play.Log);

            // Records the log length before playing again, so only lines written after
            // TouchPlayButton are searched. Split makes Contains match a whole line.
            int reload = play.Log.Length;
            play.Do("click TouchPlayButton", "frames 2");
            Assert.True(Shown("BattleUI") && !Shown("StartGame"));
            Assert.Contains("[sign-in] score 3 reported to LEADERBOARD_ID", play.Log.Substring(reload).Split(System.Environment.NewLine));
            // No RestartCount was saved here, so one restart stores 1, and the ad delay started
            // above is still on.
            Assert.Equal(1, PlayerPrefs.GetInt("RestartCount"));
            Assert.True(ADSManager.ins.isDelayADS);
        }

        [Fact]
        public void BuyingABallTakesItsPriceAndTheNextRunUsesIt()
        {
            // Starts with 100 crystals, and buying page 1's ball costs 50.
            using var play = Dead(new Play(savedPrefs: new[] { "RemainCrystalCount", "100" }).Started()).Do("click TouchRestart", "frames 1");
            play.Do("set HorizontalScrollSnap._currentPage 1", "click BuyBall");
            Assert.Equal("50", Text("RemainCrystal"));
            Assert.True(Find<DataManager>().IsBuyedBall(1));
            // Buying an owned ball again must not charge anything.
            play.Do("click BuyBall");
            Assert.Equal(50, Find<DataManager>().GetRemainCrystal());
            // With 50 left, page 2's ball must stay unbought.
            play.Do("set HorizontalScrollSnap._currentPage 2", "click BuyBall");
            Assert.False(Find<DataManager>().IsBuyedBall(2));

            // Playing with page 1 selected gives the ball the Ball_2 material.
            play.Do("set HorizontalScrollSnap._currentPage 1", "click TouchPlayButton", "frames 2");
            Assert.Equal("Ball_2", Find<CharacterAI>().meshRenderer.material.name);
        }

        [Fact]
        public void ShopPurchasesAreAnsweredUnpaid()
        {
            // Opens the shop from the restart screen with 7 crystals. The double-value panel shows
            // its inactive state and the restore button is hidden.
            using var play = Dead(new Play(savedPrefs: new[] { "RemainCrystalCount", "7" }).Started()).Do("click TouchRestart", "click ActiveShopUI", "frames 1");
            Assert.True(Shown("ShopUI") && !Shown("RestartUI"));
            Assert.Equal("7", Text("CrystalRemain"));
            Assert.True(Shown("DeactiveAddValuex2") && !Shown("ActiveAddValuex2"));
            Assert.False(Shown("RestorePurchases"));
            // RestorePurchases is reached by a direct call because its button is hidden. Without
            // the paid flag, both purchases are declined and logged, leaving crystals and the
            // double flag unchanged.
            play.Do("click BuyCrystal1200", "click BuyDoubleValue", "call ShopUIManager.RestorePurchases");
            Assert.Contains("구매 실패 : PRODUCT_ID_CRYSTAL_1200 (PaymentDeclined)", play.Log);
            Assert.Contains("구매 실패 : PRODUCT_ID_DOUBLE_CRYSTAL (PaymentDeclined)", play.Log);
            Assert.Equal("7", Text("CrystalRemain"));
            Assert.False(Find<DataManager>().GetDoubleCrystal());
            // Back returns to the restart screen.
            play.Do("click BackButton");
            Assert.True(Shown("RestartUI") && !Shown("ShopUI"));
        }

        [Fact]
        public void SignInReportsAndSignsOut()
        {
            // One frame is enough for sign-in to complete.
            using var play = new Play().Do("frames 1");
            Assert.True(Social.localUser.authenticated);
            // A restart count of 25 unlocks both restart achievements.
            play.Do("call SocialManager.ReportScore 42", "call SocialManager.SetAchRestartGame 25");
            Assert.Equal(42, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID"]);
            Assert.Equal(new[] { "ACHIEVEMENT_ID_RESTART_1", "ACHIEVEMENT_ID_RESTART_2" }, PlayGamesPlatform.Instance.achievements.Keys.OrderBy(k => k));
            // SingOut (spelled as in the code) ends the session.
            play.Do("call SocialManager.SingOut");
            Assert.False(Social.localUser.authenticated);
        }

        [Theory]
        [InlineData("Korean", "터치해서 시작", "이어서 할까요?")]
        [InlineData("Dutch", "Touch to start", "Continue?")]
        public void LabelsFollowTheSystemLanguageWithEnglishForAnUnlistedOne(string language, string touch, string title)
        {
            // Reads the labels after a death, from both the start and continue screens. Dutch is
            // not listed and must fall back to English.
            using var play = Dead(new Play(language: language).Started());
            Assert.Equal(touch, Text("TouchPlease"));
            Assert.Equal(title, Text("ContinueTitleText"));
        }

        [Fact]
        public void FogBlocksLeapfrogAheadOfTheBall()
        {
            using var play = new Play().Started("set AdminManager.isGodMode true");
            var fogs = Find<SkyEffectManager>().particles;
            // Once the ball passes z 30.5, the first fog block sits ahead of the other two at 90,
            // with the others at 30 and 60.
            play.Until(() => Ball.z > 30.5f, 600).Do("frames 1");
            Assert.Equal(new[] { 90f, 30f, 60f }, fogs.Select(f => f.transform.position.z));
        }

        [Fact]
        public void CameraFollowsTheBallFromItsStartingOffset()
        {
            // After 150 frames the camera holds a height of 4 and trails between 8 and 11 units
            // behind the ball.
            using var play = new Play().Started("set AdminManager.isGodMode true").Do("frames 150");
            var camera = Camera.main.transform.position;
            Assert.Equal(4f, camera.y, 2);
            Assert.InRange(Ball.z - 8f - camera.z, 0f, 3f);
        }

        [Fact]
        public void SoundOffKeepsBgmAndEffectsSilent()
        {
            // A saved "True" for SoundOnOFF silences the BGM and the start sound from the outset,
            // and the die sound stays off after death.
            using var play = new Play(savedPrefs: new[] { "SoundOnOFF", "True" }).Started();
            Assert.False(Obj("SoundManager").GetComponent<AudioSource>().isPlaying);
            Assert.False(Obj("StartSound").GetComponent<AudioSource>().isPlaying);
            Dead(play);
            Assert.False(Find<CharacterAI>().dieSound.isPlaying);
        }
    }
}
