// The two scenes, built in code as the engine would load them: only the objects, components,
// Inspector values and references that the game's scripts read, in creation order = wake order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BELLERIA;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Scenes
    {
        public static void Register()
        {
            SceneManager.Register(TagManager.Scene.Landing, Landing);
            SceneManager.Register(TagManager.Scene.Battle, Battle);
        }

        static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }

        static GameObject At(this GameObject go, float x, float y, float z)
        {
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

        static Text Label(GameObject parent, string name, string text = "")
        {
            var label = Add<Text>(Obj(name, parent));
            label.text = text;
            return label;
        }

        static Button Btn(GameObject parent, string name, Action onClick)
        {
            var button = Add<Button>(Obj(name, parent));
            button.onClick.AddListener(onClick);
            return button;
        }

        static AudioSource Audio(GameObject parent, string name) { return Add<AudioSource>(Obj(name, parent)); }

        static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false)
        {
            var box = Add<BoxCollider>(go);
            box.size = new Vector3(x, y, z);
            box.isTrigger = trigger;
            return box;
        }

        // ===== Both scenes
        static void Shared()
        {
            var super = Obj("SuperManager");
            super.tag = TagManager.Tag.SuperManager;
            Add<SuperManager>(super);
            Add<DataManager>(Obj("DataManager", super)).gameData = NewGameData();
            Add<SocialManager>(Obj("SocialManager", super));
            Add<ADSManager>(Obj("ADSManager", super)).delayADSTime = 60f;
            Add<AdMobManager>(Obj("AdMobManager", super));
            Add<InAppManager>(Obj("InAppManager", super));

            LoadLanguages(Add<MultilinguaManager>(Obj("MultilinguaManager")));
            Add<AdminManager>(Obj("AdminManager")).isShowStatsDebug = true;
            Add<DisplayDebugManager>(Obj("DisplayDebugManager"));
            Add<GraphicSettingManager>(Obj("GraphicSettingManager"));
        }

        static GameData NewGameData()
        {
            var data = ScriptableObject.CreateInstance<GameData>();
            data.restartCrystal = 30;
            data.reviveTime = 3f;
            data.ADSRewardCoin = 2;
            data.hellTime = 20f;
            data.tickHellTime = 2f;
            data.increaseSpeedHellTime = 0.1f;
            data.needReviewPopUpCount = 3;
            data.ballinfos = new[] { 0, 50, 150, 300 }.Select(p => new BallInfo { price = p }).ToList();
            data.stageProgress = new List<int> { 1, 0, 0 };
            return data;
        }

        /// <summary>The language sheet (src/LangSheet.tsv): a row per LangContents field, a column per language.</summary>
        static void LoadLanguages(MultilinguaManager manager)
        {
            using var reader = new StreamReader(typeof(Scenes).Assembly.GetManifestResourceStream("LangSheet.tsv"));
            var rows = reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(r => r.TrimEnd('\r').Split('\t')).ToList();
            for (int column = 1; column < rows[0].Length; column++)
            {
                var contents = new MultilinguaManager.LangContents();
                foreach (var row in rows.Skip(1)) typeof(MultilinguaManager.LangContents).GetField(row[0]).SetValue(contents, row[column]);
                typeof(MultilinguaManager).GetField(rows[0][column]).SetValue(manager, contents);
            }
        }

        // ===== Landing
        static void Landing()
        {
            Shared();
            Add<GameSceneManager>(Obj("GameSceneManager"));

            var titleObject = Obj("TitleManager");
            var title = Add<TitleManager>(titleObject);
            title.titleWindow = Obj("TitleWindow", titleObject);
            title.stageSelectWindow = Obj("StageSelectWindow", titleObject, false);
            title.sceneLoadWaitTime = 2f;
            title.titleButtons = new List<Button>
            {
                Btn(title.titleWindow, "OpenStageSelect", () => { title.titleWindow.SetActive(false); title.stageSelectWindow.SetActive(true); }),
                Btn(title.stageSelectWindow, "BackButton", Add<StageSelect>(title.stageSelectWindow).BackButton),
            };
            var stages = Obj("StageButtonManager", title.stageSelectWindow);
            Add<StageButtonManager>(stages);
            for (int i = 1; i <= 3; i++)
            {
                int stage = i;
                var button = Add<StageSelectButton>(Obj("Stage" + i, stages));
                button.title = Label(button.gameObject, "Title" + i);
                button.progress = Label(button.gameObject, "Progress" + i);
                title.titleButtons.Add(Btn(button.gameObject, "MoveStage" + i, () => button.MoveStage(stage)));
            }

            var uiObject = Obj("UIManager");
            var ui = Add<UIManager>(uiObject);
            ui.helpDoc = Obj("HelpDoc", uiObject, false);
            ui.DataCausion = Label(ui.helpDoc, "DataCausion");
            ui.TouchHelpText = Label(ui.helpDoc, "TouchHelpText");
        }

        // ===== Battle
        static void Battle()
        {
            Shared();

            var soundObject = Obj("SoundManager");
            soundObject.tag = TagManager.Tag.SoundManager;
            Add<AudioSource>(soundObject);
            var sound = Add<SoundManager>(soundObject);
            sound.buttonSound = Audio(soundObject, "ButtonSound");
            sound.startSound = Audio(soundObject, "StartSound");
            sound.getSound = Audio(soundObject, "GetSound");

            var ball = Ball(out var ai, out var info);
            Cameras(ball);

            var killZone = Add<KillZoneManager>(Obj("KillZone").At(0, -15f, 0));
            killZone.target = ball.transform;
            Box(killZone.gameObject, 200f, 2f, 200f);

            var sky = Add<SkyEffectManager>(Obj("SkyEffectManager"));
            sky.target = ball.transform;
            sky.initSkyEffectOption = new SkyEffectOption();
            sky.startSkyEffectOption = new SkyEffectOption { liftTime = 1f, gravitySpeed = 3f };
            for (int i = 0; i < 3; i++)
            {
                var fog = Add<ParticleSystem>(Obj("Fog" + i, sky.gameObject).At(0, 0, i * 30f));
                fog.boxSize = new Vector3(20f, 10f, 30f);
                var main = fog.main;
                main.startLifetime = new ParticleSystem.MinMaxCurve { constant = 4f };
                main.gravityModifier = new ParticleSystem.MinMaxCurve { constant = 0.5f };
            }

            Sectors(info);
            InGame(ai);

            var rule = Add<RuleManager>(Obj("RuleManager"));
            rule.tag = TagManager.Tag.RuleManager;
            rule.greenCrystalBonusPoint = 10f;
            rule.blueCrystalBonusPoint = 30f;
            rule.redCrystalBonusPoint = 50f;
            rule.timeBonusPoint = 10f;
            rule.redLineBonusTime = 3f;
            rule.redLineBonusPoint = 100f;
            rule.normalBlockBonusPoint = -20f;
            Add<GroundManager>(Obj("GroundManager"));
        }

        static GameObject Ball(out CharacterAI ai, out BELLERIA.CharacterInfo info)
        {
            var ball = Obj("Ball");
            ball.tag = TagManager.Tag.Player;
            ball.layer = LayerMask.NameToLayer(TagManager.Layer.Ball);
            Add<SphereCollider>(ball).radius = 0.5f;
            Add<Rigidbody>(ball).drag = 1f;
            Add<MeshRenderer>(ball);
            ai = Add<CharacterAI>(ball);
            ai.dieSound = Audio(ball, "DieSound");
            info = Add<BELLERIA.CharacterInfo>(ball);
            info.materials = new[] { "Ball_1", "Ball_2", "Ball_3", "Ball_4" }.Select(n => new Material(n)).ToList();
            info.shildInfo = new ShildInfo();
            var move = Add<CharacterMove>(ball);
            move.speed = 10f;
            move.addForceOffsetX = 1f;
            move.addForceOffsetZ = 1f;
            move.offsetX = 1f;
            move.lerpOffest = 1f;
            Add<CharacterRayController>(ball);

            var effect = Add<CharacterEffectManager>(Obj("Effect", ball));
            effect.destoryEffect = Add<ParticleSystem>(Obj("DestroyEffect", effect.gameObject, false));
            effect.revivalEffect = Obj("ReviveEffect", effect.gameObject);
            return ball;
        }

        static void Cameras(GameObject ball)
        {
            var manager = Add<CameraManager>(Obj("CameraManager"));
            manager.playCamera = Obj("PlayCamera", manager.gameObject).At(0, 4f, -8f);
            manager.playCamera.tag = "MainCamera";
            Add<Camera>(manager.playCamera);
            var follow = Add<SmoothFollow>(manager.playCamera);
            follow.target = ball;
            follow.lerpOfset = 5f;
            var camCollision = Obj("CamCollision", manager.playCamera);
            Box(camCollision, 20f, 10f, 1f, true);
            Add<Rigidbody>(camCollision).isKinematic = true;
            Add<CamCollision>(camCollision);
            manager.startCamera = Obj("StartCamera", manager.gameObject).At(0, 10f, -20f);
            Add<Camera>(manager.startCamera);
        }

        // ----- Course: prefab sectors kept under an inactive root
        static void Sectors(BELLERIA.CharacterInfo info)
        {
            var managerObject = Obj("SectorManager");
            var random = Add<SectorRandomEvent>(managerObject);
            Add<SectorManager>(managerObject).sectorRandomEvent = random;
            random.characterInfo = info;
            random.sectorEvents = new List<SectorEvent>();
            random.prefabSectorEventsInTotal = new List<SectorEvent>();

            var prefabs = Obj("SectorPrefabs", null, false);
            random.prefabSectorEventsStart = new List<SectorEvent> { Sector(prefabs, "Start", TagManager.SectorType.Start, s => { }) };
            // A refill builds one pack per end sector, each taking three play sectors.
            random.prefabSectorEventsInPlay = new List<SectorEvent>
            {
                Sector(prefabs, "PlayCrystal", TagManager.SectorType.Play, s => Crystals(s, 2f)),
                Sector(prefabs, "PlayBlock", TagManager.SectorType.Play, s => Block(s, 0f, 12f)),
                Sector(prefabs, "PlaySafeBlock", TagManager.SectorType.Play, s => { Block(s, -2.5f, 10f, true); Crystals(s, 0f); }),
                Sector(prefabs, "PlaySide", TagManager.SectorType.Play, s => { Block(s, 2.5f, 6f); Block(s, -2.5f, 14f); }),
                Sector(prefabs, "PlayCrystalSide", TagManager.SectorType.Play, s => { Crystals(s, 0f); Block(s, 3f, 16f); }),
                Sector(prefabs, "PlayWall", TagManager.SectorType.Play, s => { Block(s, 0f, 10f); Block(s, 1f, 10f); }),
            };
            random.prefabSectorEventsEnd = new List<SectorEvent>
            {
                Sector(prefabs, "EndPlain", TagManager.SectorType.End, s => { }),
                Sector(prefabs, "EndSide", TagManager.SectorType.End, s => Block(s, -3f, 10f)),
            };
        }

        const float SectorLength = 20f;

        static SectorEvent Sector(GameObject prefabs, string name, TagManager.SectorType type, Action<SectorEvent> content)
        {
            var sector = Add<SectorEvent>(Obj(name, prefabs));
            sector.sectorType = type;
            sector.eventLength = SectorLength;
            sector.isSummonSector = type == TagManager.SectorType.End;

            // The start sector's ground reaches back behind the ball's starting point.
            float back = type == TagManager.SectorType.Start ? 10f : 0f;
            var ground = Obj("Ground", sector.gameObject).At(0, -1f, (SectorLength - back) / 2f);
            ground.tag = TagManager.Tag.BaseTile;
            Add<BaseTile>(ground);
            Box(ground, 8f, 1f, SectorLength + back);

            sector.blockEventManager = Add<BlockEventManager>(Obj("Blocks", sector.gameObject));
            Add<EventManager>(Obj("EventManager", sector.blockEventManager.gameObject));
            sector.crystalEventManager = Add<CrystalEventManager>(Obj("Crystals", sector.gameObject));
            content(sector);
            return sector;
        }

        static void Block(SectorEvent sector, float x, float z, bool isNonDamage = false)
        {
            var go = Obj(isNonDamage ? "SafeBlock" : "NormalBlock", sector.blockEventManager.GetComponentInChildren<EventManager>(true).gameObject).At(x, 0, z);
            go.tag = TagManager.Tag.NormalBlock;
            go.layer = LayerMask.NameToLayer(TagManager.Layer.Block);
            Box(go, 1f, 1f, 1f);
            Add<MeshRenderer>(go);
            var block = Add<BELLERIA.Block>(go);
            block.normalDamage = 1;
            block.isNonDamageBlock = isNonDamage;
        }

        /// <summary>A crystal group: its trigger box first, then three crystals further on.</summary>
        static void Crystals(SectorEvent sector, float z)
        {
            var group = Add<CrystalManager>(Obj("CrystalGroup", sector.crystalEventManager.gameObject).At(0, 0, z));
            group.eventStartPosition = new Vector3(0, 5f, 0);
            group.eventTimeOffset = 0.1f;
            group.moveTime = 0.5f;
            var trigger = Obj("EventTrigger", group.gameObject);
            Box(trigger, 8f, 4f, 1f, true);
            Add<BELLERIA.EventTrigger>(trigger);
            for (int i = 0; i < 3; i++)
            {
                var crystal = Obj("Crystal", group.gameObject).At(0, 0, 8f + i * 2f);
                crystal.tag = TagManager.Tag.GreenCrystal;
                Add<SphereCollider>(crystal).isTrigger = true;
                Add<CrystalEvent>(crystal);
                Add<Animator>(Obj("Model", crystal));
                Add<ParticleSystem>(Obj("PickUpParticle", crystal));
            }
        }

        // ----- InGameManager with its inactive UI root
        static void InGame(CharacterAI ai)
        {
            var managerObject = Obj("InGameManager");
            var inGame = Add<InGameManager>(managerObject);
            inGame.characterAI = ai;
            inGame.UI = Obj("UI", managerObject, false);
            inGame.UI.tag = TagManager.Tag.InGameUIManager;
            Add<InGameUIManager>(inGame.UI);

            var start = Add<StartUIManager>(Obj("StartUI", inGame.UI));
            start.anim = Add<Animator>(start.gameObject);
            start.TouchPlease = Label(start.gameObject, "TouchPlease");
            Btn(start.gameObject, "StartGame", inGame.StartGame);

            var battle = Add<BattleUIManager>(Obj("BattleUI", inGame.UI));
            battle.crystalCountText = Label(battle.gameObject, "CrystalCount", "0");
            Btn(battle.gameObject, "Pause", inGame.Pause);

            RestartUI(inGame.UI);

            Btn(Add<PauseUIManager>(Obj("PauseUI", inGame.UI)).gameObject, "PauseReleas", inGame.PauseReleas);

            ShopUI(inGame.UI);

            var go = Obj("ContinueUI", inGame.UI);
            Add<Animator>(go);
            var popup = Add<ContinueUIManager>(go);
            popup.ContinueTitleText = Label(go, "ContinueTitleText");
            popup.priceText = Label(go, "ContinuePrice");
            popup.CrystalUseText = Label(Btn(go, "TouchContinueCrystal", popup.TouchContinueCrystal).gameObject, "CrystalUseText");
            popup.ViewADSText = Label(Btn(go, "TouchContinueADS", popup.TouchContinueADS).gameObject, "ViewADSText");
            popup.RestartText = Label(Btn(go, "TouchRestart", popup.TouchRestart).gameObject, "RestartText");
        }

        static void RestartUI(GameObject ui)
        {
            var go = Obj("RestartUI", ui);
            Add<Animator>(go);
            var restart = Add<RestartUIManager>(go);
            restart.scoreText = Label(go, "ScoreLabel");
            restart.JemCurrentCount = Label(go, "RunCrystal");
            restart.bestScoreText = Label(go, "BestScoreLabel");
            restart.JemBestCount = Label(go, "BestCrystal");
            restart.jemRemainCount = Label(go, "RemainCrystal");

            Btn(go, "TouchPlayButton", restart.TouchPlayButton);
            var soundButton = Btn(go, "SoundOnOff", restart.SoundOnOff);
            restart.soundButtomImage = Add<Image>(soundButton.gameObject);
            restart.soundOn = new Sprite("SoundOn");
            restart.soundOff = new Sprite("SoundOff");
            restart.StoreText = Label(Btn(go, "ActiveShopUI", restart.ActiveShopUI).gameObject, "StoreText");
            restart.EarnCoinButton = Btn(go, "TouchADSEarnCoint", restart.TouchADSEarnCoint).gameObject;
            restart.EainCoinText = Label(restart.EarnCoinButton, "EainCoinText");
            restart.noADSButton = Btn(go, "BuyRemoveADS", restart.BuyRemoveADS).gameObject;
            Btn(go, "ShowAchievementUI", restart.ShowAchievementUI);
            Btn(go, "ShowLeaderboardUI", restart.ShowLeaderboardUI);

            var ballSelect = Add<BallSelectPanel>(Obj("BallSelectPanel", go));
            ballSelect.horizontalScrollSnap = Add<HorizontalScrollSnap>(Obj("BallScrollSnap", ballSelect.gameObject));
            ballSelect.BallBuy = Label(Btn(ballSelect.gameObject, "BuyBall", ballSelect.BuyBall).gameObject, "BallBuy");
            restart.ballSelectPanel = ballSelect;

            restart.ReviewPopUp01 = Obj("ReviewPopUp01", go, false);
            restart.EnjoyGameText = Label(restart.ReviewPopUp01, "EnjoyGameText");
            restart.EnjoyGameNoText = Label(Btn(restart.ReviewPopUp01, "TouchReviewPopUp01No", restart.TouchReviewPopUp01No).gameObject, "EnjoyGameNoText");
            restart.EnjoyGameYesText = Label(Btn(restart.ReviewPopUp01, "TouchReviewPopUp01Yes", restart.TouchReviewPopUp01Yes).gameObject, "EnjoyGameYesText");
            restart.ReviewPopUp02 = Obj("ReviewPopUp02", go, false);
            restart.ReviewText = Label(restart.ReviewPopUp02, "ReviewText");
            restart.ReviewNoText = Label(Btn(restart.ReviewPopUp02, "TouchReviewPopUp02No", restart.TouchReviewPopUp02No).gameObject, "ReviewNoText");
            restart.ReviewYesText = Label(Btn(restart.ReviewPopUp02, "TouchReviewPopUp02Yes", restart.TouchReviewPopUp02Yes).gameObject, "ReviewYesText");
        }

        static void ShopUI(GameObject ui)
        {
            var go = Obj("ShopUI", ui);
            var shop = Add<ShopUIManager>(go);
            shop.ShopText = Label(go, "ShopText");
            shop.CrystalRemainText = Label(go, "CrystalRemain");
            Btn(go, "BuyCrystal1200", shop.BuyCrystal1200);
            Btn(go, "BuyCrystal5280", shop.BuyCrystal5280);
            Btn(go, "BuyCrystal13500", shop.BuyCrystal13500);
            Btn(go, "BuyCrystal36000", shop.BuyCrystal36000);
            shop.DeactiveAddValuex2 = Obj("DeactiveAddValuex2", go);
            shop.DeactiveCrystal2xText = Label(Btn(shop.DeactiveAddValuex2, "BuyDoubleValue", shop.BuyDoubleValue).gameObject, "DeactiveCrystal2xText");
            shop.ActiveAddValuex2 = Obj("ActiveAddValuex2", go);
            shop.ActiveContentsText = Label(shop.ActiveAddValuex2, "ActiveContentsText");
            shop.restorePurchasesButton = Obj("RestorePurchases", go);
            Add<Button>(shop.restorePurchasesButton);
            shop.RestorePurchasesText = Label(shop.restorePurchasesButton, "RestorePurchasesText");
            Btn(go, "BackButton", shop.BackButton);
        }
    }
}
