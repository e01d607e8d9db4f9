/*
 * Holds the builders that Host registers for scene indices 0 to 2. Make creates an object, which
 * may start inactive, then parents it and sets its local position. Box adds a sized collider and a
 * tag, and Prefab hands an object to SceneManager as an asset. Each builder attaches the game's
 * scripts and fills their public fields with the objects made here. Slide builds one pipe into the
 * scene and gives the spawner separate prefab pipes and pickups.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;

// The three scenes the game loads (0 main menu, 1 the slide, 2 loading), built in code. Objects
// that are only switched on and off or hold a text are blank placeholders named after the field
// they fill; all the UI sits under one Canvas.
static class Scenes
{
    /// <summary>
    /// SetParent runs before the position is set, so x, y and z are local to the parent. For
    /// example, next, made at z 90 under a pipe, sits 90 ahead of the pipe's origin. With no parent
    /// they are world coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The object is always active and sits at its parent's origin. The component is returned, so
    /// callers reach the object through gameObject.
    /// </summary>
    static T Make<T>(string name, GameObject parent) where T : Component, new() =>
        Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Size is the full extent on each axis; a null tag leaves the object's tag as it was.
    /// </summary>
    static GameObject Box(GameObject go, float x, float y, float z, bool trigger, string tag = null)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        go.tag = tag ?? go.tag;
        return go;
    }

    // Kept out of the scene, as an asset.
    static GameObject Prefab(GameObject go)
    {
        SceneManager.Prefab(go);
        return go;
    }

    public static void Menu()
    {
        // MainMenu, Shop and Share all sit on this Canvas; of the panels, only MainPanel starts
        // active.
        var canvas = Make("Canvas", null);
        var menu = canvas.AddComponent<MainMenu>();
        menu.MainPanel = Make("MainPanel", canvas);
        menu.Modepnel = Make("Modepnel", canvas, false);
        menu.Levelspanel = Make("Levelspanel", canvas, false);
        menu.ScrolLView = Make("ScrolLView", menu.Levelspanel, false);
        // Fills the fields lock2 to lock15 by name, giving fourteen placeholders under ScrolLView.
        // If a field did not exist, GetField would return null and SetValue would throw.
        for (int i = 2; i <= 15; i++)
            typeof(MainMenu).GetField("lock" + i).SetValue(menu, Make("lock" + i, menu.ScrolLView));
        menu.LevelText = Make<Text>("LevelText", menu.Levelspanel);
        menu.playButton = Make("playButton", menu.Levelspanel);
        menu.ShopPanel = Make("ShopPanel", canvas, false);
        menu.settingspanel = Make("settingspanel", canvas, false);
        // Host's slide command reaches this as Volume even though settingspanel starts inactive,
        // because Find does not skip inactive objects.
        menu.Volume = Make<Slider>("Volume", menu.settingspanel);
        menu.quitpanel = Make("quitpanel", canvas, false);
        menu.UpgradesPanel = Make("UpgradesPanel", canvas, false);
        menu.cahracter2 = Make("cahracter2", canvas, false);

        var shop = canvas.AddComponent<Shop>();
        // This is the same object as MainMenu's ShopPanel, so both scripts switch one panel.
        shop.ShopPanel = menu.ShopPanel;
        shop.totalcoins = Make<Text>("totalcoins", menu.UpgradesPanel);
        shop.magnettimer = Make<Image>("magnettimer", menu.UpgradesPanel);
        shop.magbutn = Make<Text>("magbutn", menu.UpgradesPanel);
        shop.boosttimer = Make<Image>("boosttimer", menu.UpgradesPanel);
        shop.boostbutn = Make<Text>("boostbutn", menu.UpgradesPanel);
        shop.healthtimer = Make<Image>("healthtimer", menu.UpgradesPanel);
        shop.healthbutn = Make<Text>("healthbutn", menu.UpgradesPanel);
        canvas.AddComponent<Share>();

        var background = Make("Background", null);
        background.AddComponent<Renderer>();
        background.AddComponent<MenuScrollMapping>();
    }

    public static void Loading()
    {
        var canvas = Make("Canvas", null);
        var loading = canvas.AddComponent<Loading>();
        loading.loadingimage = Make<Image>("loadingimage", canvas);
        loading.loadingtext = Make<Text>("loadingtext", canvas);
    }

    // A piece of the slide, 100 units long on z, its obstacles off the centre line. Child 10 is
    // its far end; what a ride destroys comes after it, so that child 10 stays the end.
    static GameObject Pipe(string name, bool shield)
    {
        var pipe = Make(name, null);
        Box(Make("next", pipe, true, 0, -2, 90), 20, 20, 4, true, "next");
        Box(Make("previous", pipe, true, 0, -2, 10), 20, 20, 4, true, "previous");
        // The enemy is solid and sits at x -1. The barrier is a trigger and sits at x 1, so the
        // two obstacles block opposite sides.
        var enemy = Box(Make("enemy", pipe, true, -1, -2, 55), 1, 2, 4, false, "enemy");
        // Seven blanks take children 3 to 9, after next, previous and enemy, which puts end at
        // child 10.
        for (int i = 3; i < 10; i++) Make("wall", pipe);
        Make("end", pipe, true, 0, 0, 100);
        var barrier = Box(Make("barrier", pipe, true, 1, -2, 40), 1, 2, 4, true, "barrier");
        // Only pipe2 is built with a shield, placed near its far end at z 92.
        if (shield) Box(Make("shield", pipe, true, -1, -2, 92), 1, 2, 1, true).AddComponent<Shield>();
        pipe.AddComponent<ObstecleScript>().LevelObstacles = new[] { barrier, enemy };
        return pipe;
    }

    static GameObject Pickup<T>(string name) where T : Component, new()
    {
        // A 1 by 1 by 1 trigger at the world origin, with no tag, carrying T.
        var go = Box(Make(name, null), 1, 1, 1, true);
        go.AddComponent<T>();
        return go;
    }

    public static void Slide()
    {
        var coin = Pickup<Coin>("coins");
        // The effects are prefabs handed to the pickups, not objects in the scene.
        coin.GetComponent<Coin>().effect = Prefab(Make("coineffect", null));
        var magnet = Pickup<Magnet>("magnet");
        magnet.AddComponent<MagRotater>();
        magnet.GetComponent<Magnet>().mageffect = Prefab(Make("mageffect", null));
        var flash = Pickup<Boost>("flash");
        var dil = Pickup<dilscript>("dil");
        dil.GetComponent<dilscript>().healingEffect = Prefab(Make("healingEffect", null));
        var pool = Make("pool", null);
        // The pool's finish trigger and its endpoint both lie 10 ahead of the pool's origin.
        Box(Make("finish", pool, true, 0, -2, 10), 10, 6, 16, true, "finish");
        Make("endpoint", pool, true, 0, 0, 10).tag = "endpoint";

        // The only pipe built into the scene, at the origin where the rider starts; the spawner's
        // pipe1 below is a separate prefab.
        Pipe("pipe1", false);

        var slider = Make("Slider", null);
        var controllers = slider.AddComponent<PlayerControllers>();
        // The rider is a solid box at y -2, level with the pipe's enemy and barrier.
        var rider = Box(Make("Player", slider, true, 0, -2, 0), 0.6f, 2, 1, false, "Player");
        var player = rider.AddComponent<PlayerController>();
        var spawner = rider.AddComponent<InstantiationScript>();
        rider.AddComponent<Animator>();
        controllers.player = rider;
        controllers.tube = Make("tubepoint", slider, true, 0, -2, 0);
        // The tube is a root object; tubepoint is held only in its parent field, not set as its
        // transform parent.
        Make<SwimmingTube>("tube", null).parent = controllers.tube;
        player.Ragdoll = Box(Make("Ragdoll", rider), 0.5f, 0.5f, 0.5f, true);
        player.Ragdoll.AddComponent<CollisionScript>();
        player.boosteffect = Make("boosteffect", rider, true, 0, 0, 1);
        player.bost = Prefab(Make("bost", null));
        player.hitsound = Make<AudioSource>("hitsound", null).gameObject;
        // No field points at these four objects; only their names and tags tie them to the
        // scripts.
        Make("magnetpoint", rider).tag = "magnetpoint";
        Make("coinpoint", rider).tag = "coinpoint";
        Make<AudioSource>("coinsound", null).gameObject.tag = "coinsound";
        Make<AudioSource>("magsound", null).gameObject.tag = "magsound";
        // Each Pipe call builds a new object, so these prefabs are separate from the scene's
        // pipe1.
        spawner.pipe1 = Prefab(Pipe("pipe1", false));
        spawner.pipe2 = Prefab(Pipe("pipe2", true));
        spawner.pipe3 = Prefab(Pipe("pipe3", false));
        spawner.coins = Prefab(coin);
        spawner.magnet1 = Prefab(magnet);
        spawner.flash = Prefab(flash);
        spawner.dil = Prefab(dil);
        spawner.pool = Prefab(pool);
        spawner.surfaceSplash = Prefab(Make("surfaceSplash", null));
        spawner.watersplash = Prefab(Make("watersplash", null));

        var cubes = Make("Female_Cubes", null, true, 0, -2, 2);
        cubes.AddComponent<Female_Cubes>();
        var rival = Make<Female_Character>("Female_Character", null);
        // The rival starts where Female_Cubes stands, at (0, -2, 2). Its left, right and center
        // points are children of the cubes at x -1, 1 and 0.
        rival.transform.position = cubes.transform.position;
        rival.Male_Player = rider;
        rival.left = Make("left", cubes, true, -1);
        rival.right = Make("right", cubes, true, 1);
        rival.center = Make("center", cubes);
        Make("Left", null, true, 467).AddComponent<Left>().Player = rider;

        var camera = Make("maincamera", null, true, 0, 3, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollowCSharp>();
        var effect = camera.AddComponent<CameraEffect>();
        effect.Splash = Prefab(Make("Splash", null));
        // The tag is set on the prefab after it has been handed over.
        effect.Splash.tag = "splash";
        effect.splashpoint = Make("splashpoint", camera, true, 0, 0, 2);
        controllers.maincamera = camera;
        // The controller and Curve_Manager share one object; the manager's general field is filled
        // further down, once General exists.
        var curved = Make<CurvedWorld_Controller>("CurvedWorld_Controller", null).gameObject;
        var curve = curved.AddComponent<Curve_Manager>();
        curve.curvedworld = curved;
        Make<Renderer>("Water", null).gameObject.AddComponent<Scroll_Mapping>();
        Make<wheelrotate>("wheel", null);
        Make<pointMover>("pointMover", null);

        var canvas = Make("Canvas", null);
        var hud = Make("MainPanel", canvas);
        // BoostPanel and magimg start hidden inside the active HUD panel.
        var boostPanel = Make("BoostPanel", hud, false);
        player.magimg = Make("magimg", hud, false);
        var waterPanel = Make("WaterPanel", canvas);
        var complete = Make("CompletePanel", canvas, false);
        var beforeFail = Make("BeforFAilPanel", canvas, false);
        Make<WarningPanel>("WarningPanel", canvas);

        // Last, so that its Update has the last word on the time scale in a frame.
        var general = Make<General>("General", null);
        curve.general = general.gameObject;
        general.MainPanel = hud;
        general.Distance = Make<Text>("Distance", hud);
        general.Coins = Make<Text>("Coins", hud);
        general.Health = Make<Image>("Health", hud);
        general.first = Make<Text>("first", hud);
        general.second = Make<Text>("second", hud);
        general.BoostPanel = boostPanel;
        general.WaterPanel = waterPanel;
        general.CompletePanel = complete;
        general.finalcoins = Make<Text>("finalcoins", complete);
        general.finaldistance = Make<Text>("finaldistance", complete);
        general.FailedPanel = Make("FailedPanel", canvas, false);
        general.BeforFAilPanel = beforeFail;
        general.beforefail = Make<Text>("beforefail", beforeFail);
        general.Pausepanel = Make("Pausepanel", canvas, false);
        general.QuitPanel = Make("QuitPanel", canvas, false);
        general.player = rider;
        // A new material, attached to no renderer here.
        general.slide = new Material();
        general.Enemy = rival.gameObject;
        general.Env = Make("Env", null);
        general.guicam = Make("guicam", null);
    }
}
