using System.Collections.Generic;
using MarchingBytes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// The main scene as Unity would load it. Objects are named after the fields that hold them.
/// One tile is 0.5 world units, the river runs between coasts at x = -2.5 and 2.5, and an idle
/// boat meets the shoal, the bottle and then the rock; the archer's ship waits far upstream.
/// </summary>
public static class MainScene
{
    public const float TILE = 0.5f;

    public static void Build()
    {
        // Managers first: their Awake (settings, sprite lookup, pool) comes before the objects
        // that use them.
        var river = Make("river", null, 0, 0);
        // A coast 2 wide at x = -3.5 spans -4.5 to -2.5, so its inner edge is the river bank. At
        // 240 tall and y = 100 it covers y -20 to 220.
        var leftCoast = Make("leftCoast", null, -3.5f, 100, "Coast");
        var controller = Make("GameController", null, 0, 0);
        // Only the left coast's renderer goes to the controller; the right coast is drawn in
        // World.
        Add<GameController>(controller, ("tileRenderer", Draw(river, "water", TILE, TILE)),
                                        ("coastRenderer", Draw(leftCoast, "coast", 2, 240)));
        Collide(leftCoast, 2, 240);
        controller.AddComponent<GameCenterController>();

        Add<GameResourcesController>(Make("GameResourcesController", null, 0, 0),
            ("shoalSprites", new List<Sprite> { Art("shoal_0"), Art("shoal_1") }),
            ("bigRockSprites", new List<Sprite> { Art("rock_0"), Art("rock_1"), Art("rock_2") }));

        Add<EasyObjectPool>(Make("EasyObjectPool", null, 0, 0), ("poolInfo", new List<PoolInfo>
        {
            new PoolInfo { poolName = "Arrow", prefab = Resources.Load<GameObject>("Arrow") },
            new PoolInfo { poolName = "SpeedBooster", prefab = Resources.Load<GameObject>("SpeedBooster") },
            new PoolInfo { poolName = "WaterTrack", prefab = Resources.Load<GameObject>("WaterTrack") },
        }));

        var audio = Make("AudioController", null, 0, 0);
        Add<AudioController>(audio, ("audioSource", audio.AddComponent<AudioSource>()), ("clipsList", new List<AudioClip>
        {
            new AudioClip("BoatCrash"), new AudioClip("SpeedUp"), new AudioClip("ArrowShoot"), new AudioClip("Drink"),
        }));

        Make("EventSystem", null, 0, 0).AddComponent<EventSystem>();

        var cameraObj = Make("Main Camera", null, 0, 3);
        // A z of -10 keeps the camera behind the sprites, which lie at z 0.
        cameraObj.transform.localPosition = new Vector3(0, 3, -10);
        var camera = cameraObj.AddComponent<Camera>();
        var spawnerObj = Make("SpeedBoosterSpawner", null, 0, 0);
        // The camera script and the spawner refer to each other. The script is added first so the
        // spawner can take it, and the spawner is handed back by Set once it exists.
        var cameraScript = Add<CameraBehaviour>(cameraObj);
        Add<SpeedBoosterSpawner>(spawnerObj, ("cameraScript", cameraScript), ("fabTransform", spawnerObj.transform));
        Set(cameraScript, "boosterSpawner", spawnerObj.GetComponent<SpeedBoosterSpawner>());

        Add<InputController>(Make("InputController", null, 0, 0), ("camera", camera));

        // The canvas: the wheel, then the menus in MenuType order, then the sub menus on top.
        var canvas = Ui("canvas", null, 0, 0, Screen.width, Screen.height);
        var wheel = Image("wheel", canvas, 0, 300, 400, 400, 0.5f, 0);
        Add<RotationInputController>(Make("RotationInputController", null, 0, 0), ("camera", camera),
            ("wheelCenter", Make("wheelCenter", cameraObj.transform, 0, 0).transform),
            ("wheelImageTransform", wheel.transform), ("mainCanvas", canvas));

        var heartSubMenu = HeartSubMenu(canvas);
        var giftMenu = GiftMenu(canvas);
        Add<CanvasBehaviour>(canvas.gameObject,
            ("menusList", new List<MenuBehaviour> { MainMenu(canvas, heartSubMenu), Hud(canvas), FinalMenu(canvas), PauseMenu(canvas) }),
            ("subMenusList", new List<MenuBehaviour> { heartSubMenu, giftMenu }), ("giftMenu", giftMenu));
        // Index 10 is past the canvas's children and is clamped to the end. These two therefore
        // draw over the menus, with the gift menu last and topmost.
        heartSubMenu.transform.SetSiblingIndex(10);
        giftMenu.transform.SetSiblingIndex(10);

        // The world is built after the boat because the archer aims at the boat's transform.
        World(Boat((RectTransform)wheel.transform));
    }

    static Transform Boat(RectTransform wheel)
    {
        var boat = Make("boat", null, 0, 0, "Player");
        var sprites = Make("sprites", boat.transform, 0, 0);
        var hull = Draw(Make("hull", sprites.transform, 0, 0), "boat", 0.3f, 0.6f);
        var sail = Draw(Make("sail", sprites.transform, 0, 0.05f), "sail", 0.25f, 0.3f);
        Add<HeroBehaviour>(boat, ("mainCollider", Collide(boat, 0.3f, 0.6f)), ("renderersList", new List<SpriteRenderer> { hull, sail }),
                           ("spritesParent", sprites), ("steeringWheelRect", wheel), ("boatSailTransform", sail.transform));
        boat.AddComponent<ThirstBehaviour>();
        // Half of the 0.6-long hull is 0.3, so at -0.35 the tracks start just past the hull's rear
        // end.
        Make("waterTracks", boat.transform, 0, -0.35f).AddComponent<WaterTracksBehaviour>();
        return boat.transform;
    }

    static void World(Transform boat)
    {
        var rightCoast = Make("rightCoast", null, 3.5f, 100, "Coast");
        Draw(rightCoast, "coast", 2, 240);
        Collide(rightCoast, 2, 240);

        // Heading up, the boat meets these in order: the shoal at y 2.5, the bottle at 5 and the
        // rock at 8.5. Only these first three carry tutorial tips; the later tiles pass None.
        Tile("shoal", "Shoal", TileType.Shoal, 0, 2.5f, 1.5f, 0.6f, TutorialTips.Shoal);
        var bottle = Make("bottle", null, 0, 5, "Bottle");
        Draw(bottle, "bottle", 0.4f, 0.4f);
        Collide(bottle, 0.4f, 0.4f);
        Tip(bottle, TutorialTips.Bottle);
        Tile("rock", "Rock", TileType.RockBig, 0, 8.5f, 0.8f, 0.8f, TutorialTips.Rock);
        Tile("rock", "Rock", TileType.RockBig, -1.8f, 12, 0.8f, 0.8f, TutorialTips.None);
        Tile("shoal", "Shoal", TileType.Shoal, 1.6f, 14, 1.5f, 0.6f, TutorialTips.None);

        var enemyShip = Make("enemyShip", null, 1.5f, 30, "EnemyShip");
        Draw(enemyShip, "enemy_ship", 1, 2);
        Collide(enemyShip, 1, 2);
        var archer = Make("archer", enemyShip.transform, 0, 0.3f);
        Draw(archer, "archer", 0.3f, 0.3f);
        Add<ShootingBehaviour>(enemyShip, ("targetTransform", boat),
                               ("arrowSpawnTransform", Make("arrowSpawn", enemyShip.transform, 0, -0.2f).transform),
                               ("archerTransform", archer.transform), ("mainAnimator", archer.AddComponent<Animator>()));
        Tip(enemyShip, TutorialTips.EnemyShip);
    }

    static void Tile(string name, string tag, TileType tileType, float x, float y, float width, float height, TutorialTips tip)
    {
        var tile = Make(name, null, x, y, tag);
        Collide(tile, width, height);
        Add<SpriteLoader>(tile, ("tileType", tileType), ("mainRenderer", Draw(tile, name, width, height)));
        // None leaves the tile with no tip object and no TutorialObjectBehaviour.
        if (tip != TutorialTips.None)
            Tip(tile, tip);
    }

    /// <summary>
    /// A world tip of the tutorial, hidden until its tip is requested.
    /// </summary>
    static void Tip(GameObject owner, TutorialTips type)
    {
        // As the owner's child, the tip sits 0.8 units to its right and moves with it.
        var tipObject = Make(owner.name + "Tip", owner.transform, 0.8f, 0);
        Draw(tipObject, "tip_" + type, 0.5f, 0.5f);
        // The tip is deactivated before the behaviour is added, so it starts hidden.
        tipObject.SetActive(false);
        Add<TutorialObjectBehaviour>(owner, ("type", type), ("tipObject", tipObject));
    }

    static MenuBehaviour MainMenu(Transform canvas, MenuBehaviour heartSubMenu)
    {
        var menu = Panel("mainMenu", canvas);
        var soundBtn = Button("soundBtn", menu.transform, 380, 780, 150, 150);
        // restoreBtn goes in as a whole GameObject, unlike the Button fields.
        var restoreBtn = Button("restoreBtn", menu.transform, 0, 560).gameObject;
        return Add<MainMenuBehaiour>(menu, ("startBtn", Button("startBtn", menu.transform, 0, 0, 500, 180)),
            ("heartsMenuBtn", Button("heartsMenuBtn", menu.transform, -380, 780, 150, 150)), ("heartMenuScript", heartSubMenu),
            ("restoreBtn", restoreBtn), ("noAdsBtn", Purchase("noAdsBtn", menu.transform, 130, 780, "no_ads")),
            ("soundBtn", soundBtn), ("restorePurchases", Button("restorePurchases", menu.transform, 250, 560, 300, 120)),
            ("purchaseBtn", Purchase("purchaseBtn", menu.transform, -130, 780, "hearts_pack")),
            ("leaderboardBtn", Button("leaderboardBtn", menu.transform, -250, 560, 300, 120)),
            ("soundIcon", Image("soundIcon", soundBtn.transform, 0, 0, 100, 100)),
            ("soundOnSprite", Art("sound_on")), ("soundOffSprite", Art("sound_off")));
    }

    static MenuBehaviour Hud(Transform canvas)
    {
        var hud = Panel("inGameHud", canvas);
        var tipObject = Text("thirstTip", hud.transform, 0, -400, "Drink bottles before thirst slows you down", 1);
        // The thirst tip starts hidden, and the HUD holds it as a GameObject.
        tipObject.gameObject.SetActive(false);
        return Add<InGameHudBehaviour>(hud, ("thirstBar", Image("thirstBar", hud.transform, -150, -120, 400, 60, 0.5f, 1)),
            ("thirstIcon", Image("thirstIcon", hud.transform, -400, -120, 90, 90, 0.5f, 1).transform),
            ("scoreText", Text("scoreText", hud.transform, 0, -260, "0", 1)),
            ("pauseBtn", Button("pauseBtn", hud.transform, 420, 840, 150, 150)), ("tipObject", tipObject.gameObject));
    }

    static MenuBehaviour FinalMenu(Transform canvas)
    {
        var menu = Panel("finalMenu", canvas);
        var adsForRevive = Button("adsForReviveObj", menu.transform, 0, -350).gameObject;
        // The revive behaviour shares the final menu's object. Its use and buy buttons sit at the
        // same spot.
        Add<HeartReviveBeahaviour>(menu, ("heartsAmountText", Text("heartsAmountText", menu.transform, 300, -150)),
            ("useBtn", Button("useBtn", menu.transform, 0, -150)), ("buyBtn", Purchase("buyBtn", menu.transform, 0, -150, "hearts_pack")));
        return Add<FinalMenuBehaviour>(menu, ("restartBtn", Button("restartBtn", menu.transform, 0, -550, 500, 180)),
            ("scoreText", Text("scoreText", menu.transform, 0, 400)), ("bestScoreText", Text("bestScoreText", menu.transform, 0, 250)),
            ("adsForReviveObj", adsForRevive));
    }

    static MenuBehaviour PauseMenu(Transform canvas)
    {
        var menu = Panel("pauseMenu", canvas);
        return Add<PauseMenuBehaviour>(menu, ("continueBtn", Button("continueBtn", menu.transform, 0, 100)),
                                             ("homeBtn", Button("homeBtn", menu.transform, 0, -150)));
    }

    static MenuBehaviour HeartSubMenu(Transform canvas)
    {
        var menu = Panel("heartSubMenu", canvas);
        // Sub menus start inactive. They are built before CanvasBehaviour, which lists them.
        menu.SetActive(false);
        return Add<HeartSubMenuBehaviour>(menu, ("offerText", Text("offerText", menu.transform, 0, 200)),
            ("currentAmountText", Text("currentAmountText", menu.transform, 0, 50)),
            ("closeBtn", Button("closeBtn", menu.transform, 400, 600, 150, 150)),
            ("purchaseBtn", Purchase("purchaseBtn", menu.transform, 0, -150, "hearts_pack")));
    }

    static GiftMenuBehaviour GiftMenu(Transform canvas)
    {
        var menu = Panel("giftMenu", canvas);
        menu.SetActive(false);
        // The text reads the amount from the constant, so the two cannot disagree.
        Text("giftText", menu.transform, 0, 150, "Daily gift: " + GiftMenuBehaviour.GIFT_LIFES_AMOUNT + " hearts");
        return Add<GiftMenuBehaviour>(menu, ("claimBtn", Button("claimBtn", menu.transform, 0, -150)));
    }
}
