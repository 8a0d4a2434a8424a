using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the example's own scenes, typed at as a player would, with no prefs.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static GUIManager Gui { get { return GUIManager.Instance; } }
    protected static GameManager.MainStates State { get { return GameManager.Instance.mainstate; } }

    /// <summary>Starts the example and types the commands; returns the last screen line.</summary>
    protected static string Play(params string[] commands)
    {
        Scenes.Start();
        return Type(commands);
    }

    protected static string Type(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands)
        {
            screen = Program.Execute(command);
        }
        return screen;
    }

    /// <summary>From the menu, through the level button, into the hunt.</summary>
    protected static void StartLevel(int level)
    {
        Play("wait 3.1", "click OnLevelSelect " + level);
    }

    protected static GameObject Find(string name)
    {
        return EngineHost.Find(name);
    }

    protected static bool[] Shown(params GameObject[] objects)
    {
        return objects.Select(o => o.activeInHierarchy).ToArray();
    }

    /// <summary>Turns the player's view to a point the height above the object, and shoots.</summary>
    protected static void ShootAt(string name, float height)
    {
        Vector3 p = Find(name).transform.position;
        Type(FormattableString.Invariant($"look {p.x} {p.y + height} {p.z}"), "click onShoot");
    }

    protected static int AnimalState(string name)
    {
        return Find(name).GetComponent<Animator>().GetInteger("AnimalState");
    }
}
