/*
 * Builds in code the content of the three scenes the game runs on. Start registers three build
 * functions with EngineHost and steps one zero-second frame; that frame applies the pending load
 * of scene 0, which runs Boot. Boot makes the canvas and fills GUIManager's public GameObject and
 * Text fields by reflection with children named after those fields. It then nests the panel
 * contents, hides the start-hidden items, adds the sound sources and requests scene 1. Hunt lays
 * out the player, two animals on waypoint loops, the helicopter's route, inactive prefab templates
 * and their spawners, and every scene first gets its own GameManager root.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The three scenes that the Unity editor would hold, built as code: 0 "Boot" makes the persistent
/// canvas, 1 "Menu" is the menu's backdrop, 2 "myScene" is the hunt.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set by Boot to the root canvas object; Item parents every item under it, so Boot assigns it
    /// before the first Item call.
    /// </summary>
    public static GameObject Canvas;
    /// <summary>Everything on the canvas, in the order it was made.</summary>
    public static readonly List<GameObject> CanvasObjects = new List<GameObject>();

    /// <summary>The canvas objects that sit inside a panel, by the panel's field name.</summary>
    static readonly string[][] Panels =
    {
        new[] { "gameHUDObj", "headShot", "bloody", "Zooming", "gameTimerTxt", "Targettxt", "left", "right", "Slider", "zoomBtn" },
        new[] { "levelsObject", "unLock" },
        new[] { "WeaponsObj", "activeImage", "Equip", "EqipText", "RewardText", "wep" },
        new[] { "OptionsObj", "tiltControl", "Snow", "Green", "Desert", "NextLevel", "PrevLevel", "touchon", "touchoff" },
    };

    /// <summary>
    /// Space-separated names, each deactivated in Boot after the panels are nested; every name must
    /// be a canvas item, or First throws. Deactivating a panel owner also takes its nested items
    /// out of the active hierarchy.
    /// </summary>
    const string HiddenAtStart = "levelsObject quitObj missionCompleteObject missionFailedObject OptionsObj MenuObj mainMenuObject gameHUDObj pauseObj Missions WeaponsObj Loading headShot bloody Zooming Desert Green PrevLevel wep2 wep3 wep4 activeImage1 touchoff";

    /// <summary>Registers the scenes and runs the first frame, which builds the canvas.</summary>
    public static void Start()
    {
        EngineHost.AddScene(0, "Boot", Boot);
        EngineHost.AddScene(1, "Menu", Menu);
        EngineHost.AddScene(2, "myScene", Hunt);
        // LoadScene only marks scene 0 as pending, and the zero-second Step applies it by running
        // Boot, then starts the new behaviours without advancing time. Boot's own request for
        // scene 1 waits for the next Step.
        SceneManager.LoadScene(0);
        EngineHost.Step(0);
    }

    /// <summary>
    /// A null parent leaves the object at the root; the position is set after parenting, so it is a
    /// world position even for children.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x, float y, float z, string tag = "Untagged")
    {
        GameObject made = new GameObject(name);
        made.tag = tag;
        made.transform.SetParent(parent?.transform);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    static void Boot()
    {
        // Cleared first, so a rerun after EngineHost.Reset does not let First find the previous
        // run's items.
        CanvasObjects.Clear();
        Canvas = Make("Canvas", null, 0, 0, 0);
        Canvas.AddComponent<DontDestroyOnLoadCanvas>();
        SceneGameManager();
        GUIManager gui = Canvas.AddComponent<GUIManager>();
        zoommanager zoom = Canvas.AddComponent<zoommanager>();
        // Every public GameObject field of GUIManager becomes a fresh canvas item named after the
        // field, and every public Text field one with a Text component; fields of other types stay
        // unset. Panels and HiddenAtStart refer to these field names.
        foreach (FieldInfo field in typeof(GUIManager).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(gui, Item(field.Name));
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(gui, Item(field.Name).AddComponent<Text>());
            }
        }
        zoom.Slider = Item("Slider");
        // The listener drops the scrollbar's value and calls zoommanager's handler with no
        // argument.
        zoom.Slider.AddComponent<Scrollbar>().onValueChanged.AddListener(value => zoom.onvaluchaged());
        zoom.zoomBtn = Item("zoomBtn");
        // Runs after all items exist. The first name is the owner and the rest are prefixes, so
        // "wep" takes wep2, wep3 and wep4, and "unLock" takes unLock2 and unLock3.
        foreach (string[] panel in Panels)
        {
            GameObject owner = CanvasObjects.First(o => o.name == panel[0]);
            foreach (GameObject item in CanvasObjects.Where(o => panel.Skip(1).Any(o.name.StartsWith)))
            {
                item.transform.SetParent(owner.transform);
            }
        }
        foreach (string name in HiddenAtStart.Split(' '))
        {
            CanvasObjects.First(o => o.name == name).SetActive(false);
        }

        SoundManager sound = Canvas.AddComponent<SoundManager>();
        GameObject sources = Make("Sounds", Canvas, 0, 0, 0);
        // One source for s1 and eleven for m1, all on a single Sounds child of the canvas.
        sound.s1 = new[] { sources.AddComponent<AudioSource>() };
        sound.m1 = Enumerable.Range(0, 11).Select(i => sources.AddComponent<AudioSource>()).ToArray();
        Canvas.AddComponent<AdsManager>();
        Canvas.AddComponent<LevelManager>();
        // Requested last, so the load, which removes non-kept root objects, runs at the next Step
        // after the canvas is complete.
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Recording the item lets Panels and HiddenAtStart find it by name.
    /// </summary>
    static GameObject Item(string name)
    {
        GameObject item = Make(name, Canvas, 0, 0, 0);
        CanvasObjects.Add(item);
        return item;
    }

    /// <summary>Every scene has its own GameManager, a root object that the next load removes.</summary>
    static void SceneGameManager()
    {
        Make("GameManager", null, 0, 0, 0).AddComponent<GameManager>();
    }

    static void Menu()
    {
        SceneGameManager();
        Make("MenuBackdrop", null, 0, 0, 0);
    }

    static void Hunt()
    {
        SceneGameManager();
        // The player stands at the origin, 1 unit up, and the coordinates below are laid out
        // around it.
        GameObject player = Make("Player", null, 0, 1, 0, "Player");
        GunHanddle gun = player.AddComponent<GunHanddle>();
        // Tagged MainCamera, which Camera.main looks for; the tests read its field of view and
        // roll.
        Make("Camera", player, 0, 1, 0, "MainCamera").AddComponent<Camera>();
        gun.guns = Enumerable.Range(1, 4).Select(i => Make("Gun" + i, player, 0, 1, 0)).ToArray();
        // A 4-unit trigger box around the player, so an animal's body box that comes near gets
        // OnTriggerEnter.
        BoxCollider reach = Make("GetAttack", player, 0, 1, 0, "GetAttack").AddComponent<BoxCollider>();
        reach.isTrigger = true;
        reach.size = new Vector3(4, 4, 4);

        // Two targets, one for each animal made below.
        Make("Targets", null, 0, 0, 0).AddComponent<Targets>().Target = 2;
        levelSelector levels = Make("Levels", null, 0, 0, 0).AddComponent<levelSelector>();
        for (int i = 1; i <= 10; i++)
        {
            // Fills LevelActive1 to LevelActive10 by name; a missing field makes GetField return
            // null and the call throw.
            typeof(levelSelector).GetField("LevelActive" + i).SetValue(levels, Make("Level" + i, levels.gameObject, 0, 0, 0));
        }

        // The deer walks a 20 by 20 square ahead of the player and flees further out.
        DeerAI deer = Animal("Deer", "WildDeer", new float[,] { { 0, 40 }, { 20, 40 }, { 20, 60 }, { 0, 60 }, { -30, 40 }, { -50, 40 }, { -50, 60 }, { -50, 80 }, { -30, 80 }, { -30, 60 }, { 100, 100 } });
        deer.Deeranim1 = true;
        deer.backtoWalk = true;
        // The attacker walks to the right of the player; pointk is the player's GetAttack trigger.
        Animal("Attacker", "WildDeerAttack", new float[,] { { 30, 10 }, { 40, 10 }, { 40, 20 }, { 30, 20 }, { 80, 0 }, { 90, 0 }, { 90, 10 }, { 90, 20 }, { 80, 20 }, { 80, 10 }, { 0, 0 } });

        GameObject heli = Make("Helicopter", null, -40, 30, 40);
        newHeliMovement flight = heli.AddComponent<newHeliMovement>();
        // Corners and edge midpoints of an 80 by 80 square around the player, flown at height 30;
        // the helicopter starts on h's spot.
        float[,] route = { { 0, 40 }, { 40, 40 }, { 40, 0 }, { 40, -40 }, { 0, -40 }, { -40, -40 }, { -40, 0 }, { -40, 40 } };
        for (int i = 0; i < 8; i++)
        {
            string point = "point" + (char)('a' + i);
            typeof(newHeliMovement).GetField(point).SetValue(flight, Make("Heli_" + point, null, route[i, 0], 30, route[i, 1]));
        }
        flight.speed = 60;
        flight.timestep = 3;
        Make("Rotor", heli, -40, 32, 40).AddComponent<flyinghelli>();

        // Prefabs wait under an inactive holder, so only their copies run.
        GameObject prefabs = Make("Prefabs", null, 0, 0, 0);
        prefabs.SetActive(false);
        // Copies are made at the root with the template's own active flag, so they run although
        // this holder is inactive.
        GameObject shooter = Make("shooter", prefabs, 0, 0, 0);
        shooter.AddComponent<Animator>();
        shooter.AddComponent<shooter_enemy_AI>().Timestep = 0.5f;
        GameObject bomber = Make("bomber", prefabs, 0, 0, 0);

        ZombiesGenerator zombies = Make("ZombiesGenerator", null, -20, 0, 70).AddComponent<ZombiesGenerator>();
        zombies.Timestep = 1;
        // The zombie spawner is given the shooter template too, so its copies are also named
        // shooter(Clone).
        zombies.shooter = shooter;
        shootergenerator shooters = Make("shootergenerator", null, 20, 0, 70).AddComponent<shootergenerator>();
        shooters.Timestep = 1;
        shooters.shooter = shooter;
        bombergenerator bombers = Make("bombergenerator", null, 0, 30, 90).AddComponent<bombergenerator>();
        bombers.Timestep = 2;
        bombers.bomber = bomber;
    }

    /// <summary>An animal that starts at pointd, with its body box, "Head" box, blood and waypoints a to k.</summary>
    static DeerAI Animal(string name, string tag, float[,] points)
    {
        // points[3] is d, so the deer starts at (0, 60) and the attacker at (30, 20).
        GameObject body = Make(name, null, points[3, 0], 0, points[3, 1], tag);
        body.AddComponent<Animator>();
        BoxCollider box = body.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(2, 2, 2);
        // Placed 2.5 up, above the body box that spans 0 to 2, so a shot at height 2.5 meets the
        // head and one at 1 meets the body.
        Make(name + "Head", body, points[3, 0], 2.5f, points[3, 1], "Head").AddComponent<BoxCollider>();
        DeerAI deer = body.AddComponent<DeerAI>();
        deer.blood = Make(name + "Blood", body, points[3, 0], 0, points[3, 1]);
        deer.blood.SetActive(false);
        // All eleven rows, a to k, must be given; a shorter array throws here.
        for (int i = 0; i < 11; i++)
        {
            string point = "point" + (char)('a' + i);
            typeof(DeerAI).GetField(point).SetValue(deer, Make(name + "_" + point, null, points[i, 0], 0, points[i, 1]));
        }
        deer.iswalking = true;
        deer.speed = 40;
        return deer;
    }
}
