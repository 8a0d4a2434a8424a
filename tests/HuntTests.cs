/*
 * Plays level 1 of the hunt scene through the GameTest helpers and EngineHost frames. It checks
 * the HUD timer and target count, body and head hits, the attacker's charge, the scope's zoom
 * bands, and the deer's and helicopter's loops with their pauses. It also checks level completion
 * and failure, the unlock kept in prefs across runs, and the spawners' timing. Route and
 * SpawnTimes step the engine themselves, 30 frames for each second asked, recording where an
 * object stands or when a count grows. Some tests reset the engine midway to run the level again
 * with a changed speed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static GameManager.MainStates;

public class HuntTests : GameTest
{
    static DeerAI Animal(string name)
    {
        return Find(name).GetComponent<DeerAI>();
    }

    /// <summary>The letters of the waypoints, among those named, that the object stands within 1 unit of (x and z), in the order reached.</summary>
    static string Route(Transform mover, Func<char, Vector3> point, string letters, float seconds, Dictionary<char, int> stillFrames)
    {
        string route = "";
        char current = ' ';
        for (int i = 0; i < seconds * 30; i++)
        {
            Vector3 before = mover.position;
            EngineHost.Step(Program.Frame);
            foreach (char letter in letters.Where(l => Math.Abs(mover.position.x - point(l).x) <= 1 && Math.Abs(mover.position.z - point(l).z) <= 1))
            {
                current = letter;
                route += route.EndsWith(letter) ? "" : letter.ToString();
            }
            // Exact zero, so any movement at all in a frame keeps it from counting as still.
            if ((mover.position - before).magnitude == 0)
            {
                stillFrames[current] = stillFrames.GetValueOrDefault(current) + 1;
            }
        }
        return route;
    }

    [Fact]
    public void HudCountsDownFromSixtyInGameOnlyAndShowsTheTargets()
    {
        StartLevel(1);
        // Sixty seconds and two targets at the start; ten seconds bring the timer to 50, and five
        // paused seconds leave it there.
        Assert.Equal("60", Gui.gameTimerTxt.text);
        Assert.Equal("2", Gui.Targettxt.text);
        Type("wait 10");
        Assert.Equal("50", Gui.gameTimerTxt.text);
        Type("click OnPause", "wait 5");
        Assert.Equal("50", Gui.gameTimerTxt.text);
    }

    [Fact]
    public void TwoBodyHitsMakeTheDeerFleeWithItsCallThenKillIt()
    {
        StartLevel(1);
        DeerAI deer = Animal("Deer");
        // Height 1 meets the body box and costs 50 of the deer's 100 health; height 2.5 aims at
        // the Head box.
        ShootAt("Deer", 1);
        Assert.Equal(50, deer.health);
        Assert.True(deer.isRunning);
        Assert.Equal(2, AnimalState("Deer"));
        Assert.True(SoundManager.Instance.m1[1].isPlaying);

        ShootAt("Deer", 1);
        Assert.True(deer.deadDeer);
        Assert.Equal(4, AnimalState("Deer"));
        Assert.Equal("1", Gui.Targettxt.text);
        Assert.True(deer.blood.activeSelf);

        // Shots at the dead deer, body or head, count it only once and leave it dead.
        ShootAt("Deer", 1);
        Assert.Equal(4, AnimalState("Deer"));
        ShootAt("Deer", 2.5f);
        Assert.Equal(4, AnimalState("Deer"));
        Assert.False(Gui.headShot.activeSelf);
        Assert.Equal("1", Gui.Targettxt.text);
        Type("wait 5");
        // Five seconds after its death the deer's object has been removed.
        Assert.Null(Find("Deer"));
    }

    [Fact]
    public void HeadShotKillsAtOnceAndShowsTheBannerForTwoSeconds()
    {
        StartLevel(1);
        Type("wait 1");
        ShootAt("Deer", 2.5f);
        Assert.True(Animal("Deer").deadDeer);
        Assert.True(Gui.headShot.activeSelf);
        // The banner lasts two seconds from the shot: still shown at 1.9, gone by 2.1.
        Type("wait 1.9");
        Assert.True(Gui.headShot.activeSelf);
        Type("wait 0.2");
        Assert.False(Gui.headShot.activeSelf);
        // Killed during its pause at a, it does not take up its walk when the pause ends.
        Type("wait 2.6");
        Assert.Equal(4, AnimalState("Deer"));
    }

    [Fact]
    public void AMissDoesNothing()
    {
        StartLevel(1);
        // Aiming 50 units up passes over both animals, so both keep 100 health.
        Type("look 0 50 10", "click onShoot");
        Assert.Equal(100, Animal("Deer").health);
        Assert.Equal(100, Animal("Attacker").health);
        Assert.False(Animal("Deer").isRunning);
    }

    [Fact]
    public void ShotAttackerRunsAtThePlayerAndKillsHim()
    {
        StartLevel(1);
        ShootAt("Attacker", 1);
        Assert.Equal(50, Animal("Attacker").health);
        // After 1.6 seconds the attacker is within 4 units of the origin, where the player's
        // GetAttack box stands, and in state 5.
        Type("wait 1.6");
        Assert.Equal(5, AnimalState("Attacker"));
        Assert.InRange(Find("Attacker").transform.position.magnitude, 0, 4);
        Assert.False(Gui.bloody.activeSelf);

        Type("wait 1");
        Assert.True(Gui.bloody.activeSelf);
        // The roll is compared to one decimal place; the game-over flag follows two seconds after
        // the blood shows.
        Assert.Equal(75, Camera.main.transform.eulerAngles.z, 1);
        Assert.False(Gui.overGame);
        Type("wait 2");
        Assert.True(Gui.overGame);
    }

    [Fact]
    public void ScopeButtonAndScrollbarBandsSetTheZoom()
    {
        StartLevel(1);
        Type("click OnZoomButton");
        // The button hides itself and shows the scrollbar and the Zooming overlay, starting at a
        // field of view of 40.
        Assert.Equal(new[] { false, true, true }, Shown(zoommanager.Instance.zoomBtn, zoommanager.Instance.Slider, Gui.Zooming));
        Assert.Equal(40, Camera.main.fieldOfView);
        Type("scroll 0.3");
        Assert.Equal(30, Camera.main.fieldOfView);
        Type("scroll 0.6");
        Assert.Equal(20, Camera.main.fieldOfView);
        Type("scroll 0.9");
        Assert.Equal(10, Camera.main.fieldOfView);
        Type("scroll 0.2");
        Assert.Equal(40, Camera.main.fieldOfView);
        // A value of 0 leaves the scope: the button comes back and the view returns to 60.
        Type("scroll 0");
        Assert.Equal(new[] { true, false, false }, Shown(zoommanager.Instance.zoomBtn, zoommanager.Instance.Slider, Gui.Zooming));
        Assert.Equal(60, Camera.main.fieldOfView);
    }

    [Fact]
    public void DeerWalksItsLoopWithPausesAtAAndC()
    {
        StartLevel(1);
        DeerAI deer = Animal("Deer");
        var still = new Dictionary<char, int>();
        Func<char, Vector3> point = l => ((GameObject)typeof(DeerAI).GetField("point" + l).GetValue(deer)).transform.position;
        // The deer starts on d, but the expected route has no leading d, so it is out of d's range
        // after the first frame; 140 to 160 still frames are about five seconds at 30 frames a
        // second.
        Assert.Equal("abcda", Route(deer.transform, point, "abcd", 12.6f, still));
        Assert.InRange(still['a'], 140, 160);
        Assert.InRange(still['c'], 140, 160);
        // b and d are passed without a single still frame.
        Assert.False(still.ContainsKey('b') || still.ContainsKey('d'));

        // A slow walker, still within 1 unit of a or c after its first steps on, pauses there once.
        EngineHost.Reset();
        StartLevel(1);
        deer = Animal("Deer");
        deer.speed = 10;
        still.Clear();
        Assert.Equal("abcd", Route(deer.transform, point, "abcd", 18.5f, still));
        Assert.InRange(still['a'], 140, 160);
        Assert.InRange(still['c'], 140, 160);
    }

    [Fact]
    public void FleeingDeerGoesBackToItsLoopAfterTenSeconds()
    {
        StartLevel(1);
        DeerAI deer = Animal("Deer");
        ShootAt("Deer", 1);
        // The flight lasts ten seconds, running at 9.8 and back on its loop in state 1 by 10.2;
        // the flight waypoints e to j all lie at negative x.
        Type("wait 9.8");
        Assert.True(deer.isRunning);
        Assert.True(deer.transform.position.x < -1);
        Type("wait 0.4");
        Assert.False(deer.isRunning);
        Assert.Equal(1, AnimalState("Deer"));
        // Back at its first waypoint's arrival zone, it pauses there.
        Type("wait 6");
        Assert.InRange((deer.pointa.transform.position - deer.transform.position).magnitude, 0, 1.5f);
        Assert.Equal(0, AnimalState("Deer"));
    }

    [Fact]
    public void KillingTheLastTargetCompletesTheLevelAndTheUnlockLastsIntoTheNextRun()
    {
        // The ad count is static and carries over between tests, so only the rise is checked.
        int ads = Advertisement.shownCount;
        var screen = new StringWriter();
        // Both animals rest at their first waypoint a second into the level.
        Program.Run(new StringReader("wait 3.1\nclick OnLevelSelect 1\nwait 1\nlook 0 2.5 40\nclick onShoot\nlook 30 2.5 10.67\nclick onShoot\nwait 2.9\nwait 0.2\n"), screen);
        string[] lines = screen.ToString().Split('\n');
        Assert.Contains("targets 0", lines[7]);
        Assert.Contains("GAME", lines[8]);
        Assert.Contains("MISSIONCOMPLETE | shown: missionCompleteObject Missions", lines[9]);
        Assert.Equal(ads + 1, Advertisement.shownCount);
        Assert.False(Gui.unLock2.activeSelf);

        // Reset reads prefs again from their file, so the LockLevel of 2 from the first run comes
        // back; unLock2 hidden and unLock3 shown means only level 2 was opened.
        EngineHost.Reset();
        Play("wait 3.1", "click OnGameLevels");
        Assert.Equal(2, PlayerPrefs.GetInt("LockLevel", 1));
        Assert.Equal(new[] { false, true }, Shown(Gui.unLock2, Gui.unLock3));

        // A replay of the first level keeps a later unlock.
        PlayerPrefs.SetInt("LockLevel", 5);
        Type("click OnLevelSelect 1", "wait 1");
        ShootAt("Deer", 2.5f);
        ShootAt("Attacker", 2.5f);
        Type("wait 3.1");
        Assert.Equal(MISSIONCOMPLETE, State);
        Assert.Equal(5, PlayerPrefs.GetInt("LockLevel", 1));
    }

    [Fact]
    public void TimeOutMakesAnAnimalFleeAndFailsTheMissionThreeSecondsLater()
    {
        StartLevel(1);
        // No animal flees at 59.9 seconds; by 60.1 the timer reads 0 and one of them runs.
        Type("wait 59.9");
        Assert.False(Animal("Deer").isRunning || Animal("Attacker").isRunning);
        Type("wait 0.2");
        Assert.Equal("0", Gui.gameTimerTxt.text);
        Assert.True(Animal("Deer").isRunning || Animal("Attacker").isRunning);
        // The failure comes three seconds after the time-out: still GAME at 62.9, MISSIONFAILED by
        // 63.1.
        Type("wait 2.8");
        Assert.Equal(GAME, State);
        Type("wait 0.2");
        Assert.Equal(MISSIONFAILED, State);
        Assert.Equal(new[] { true, false }, Shown(Gui.missionFailedObject, Gui.gameHUDObj));

        // The last target killed a second before the time-out completes the level, and no time-out follows.
        EngineHost.Reset();
        StartLevel(1);
        Type("wait 1");
        ShootAt("Deer", 2.5f);
        Type("wait 58");
        ShootAt("Attacker", 2.5f);
        Type("wait 5");
        Assert.Equal(MISSIONCOMPLETE, State);
    }

    [Fact]
    public void HelicopterFliesItsLoopAndHoversAtDAndF()
    {
        StartLevel(1);
        newHeliMovement heli = newHeliMovement.Instance;
        var still = new Dictionary<char, int>();
        // The upper-case letters map to the lower-case point fields.
        Func<char, Vector3> point = l => ((GameObject)typeof(newHeliMovement).GetField("point" + char.ToLower(l)).GetValue(heli)).transform.position;
        // The helicopter starts on h's spot and is out of range after the first frame, so the
        // route opens with A; 85 to 95 still frames are about three seconds.
        Assert.Equal("ABCDEFGHA", Route(heli.transform, point, "ABCDEFGH", 12, still));
        Assert.InRange(still['D'], 85, 95);
        Assert.InRange(still['F'], 85, 95);
        Assert.Equal(new[] { 'D', 'F' }, still.Keys.OrderBy(k => k));

        // A slow helicopter, still within 1 unit of D or F after its first steps on, hovers there once.
        EngineHost.Reset();
        StartLevel(1);
        heli = newHeliMovement.Instance;
        heli.speed = 15;
        still.Clear();
        // At speed 15 it is still near H after the first frame, so H leads the route, and 25
        // seconds end before it reaches H again.
        Assert.Equal("HABCDEFG", Route(heli.transform, point, "ABCDEFGH", 25, still));
        Assert.InRange(still['D'], 85, 95);
        Assert.InRange(still['F'], 85, 95);
    }

    /// <summary>
    /// Records the time of each frame in which the count grew, as the frame index times
    /// Program.Frame, and passes the new count to onSpawn; several spawns in one frame give a
    /// single entry.
    /// </summary>
    static float[] SpawnTimes(Func<int> count, float seconds, Action<int> onSpawn = null)
    {
        var times = new List<float>();
        for (int i = 1; i <= seconds * 30; i++)
        {
            int before = count();
            EngineHost.Step(Program.Frame);
            if (count() > before)
            {
                times.Add(i * Program.Frame);
                onSpawn?.Invoke(count());
            }
        }
        return times.ToArray();
    }

    /// <summary>
    /// Gaps between successive times in half seconds, rounded: spawns at 1.0 and 2.0 seconds give
    /// 2, and n times give n - 1 gaps.
    /// </summary>
    static int[] Gaps(float[] times)
    {
        return times.Zip(times.Skip(1), (a, b) => (int)Math.Round((b - a) * 2)).ToArray();
    }

    [Fact]
    public void ZombiesSpawnOnlyWhileTheHelicopterHeadsToAEFOrGAndHalveTheirPauseAfterABatch()
    {
        StartLevel(1);
        ZombiesGenerator zombies = ZombiesGenerator.ZombieInstance;
        newHeliMovement heli = newHeliMovement.Instance;
        // Each spawn takes a pointindicator slot, so the count of taken slots is the spawn count;
        // the callback checks the helicopter's heading at every spawn.
        float[] times = SpawnTimes(() => zombies.pointindicator.Count(taken => taken), 30,
            spawned => Assert.True(heli.pA || heli.pE || heli.pF || heli.pG));
        Assert.Equal(8, times.Length);
        Assert.Equal(10, zombies.max);
        // In half seconds: a second between spawns, and half a second after the fifth batch's end.
        Assert.Contains(1, Gaps(times));
        Assert.Equal(1, Gaps(times).Count(gap => gap == 1));
    }

    [Fact]
    public void ShootersDoubleTheirPauseAfterABatchAndBombersNeverStop()
    {
        StartLevel(1);
        // Turned spawners, the zombies' one too, spawn copies that face their way.
        foreach (string spawner in new[] { "ZombiesGenerator", "shootergenerator", "bombergenerator" })
        {
            Find(spawner).transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        shootergenerator shooters = shootergenerator.shooterInstance;
        float[] times = SpawnTimes(() => shooters.pointindicator.Count(taken => taken), 30);
        // A second between shooters (2 half seconds), with two seconds after the fifth gap.
        Assert.Equal(new[] { 2, 2, 2, 2, 2, 4, 2 }, Gaps(times));
        // Sixteen clones: eight from shootergenerator plus eight from ZombiesGenerator, which
        // Scenes gives the same shooter template.
        Assert.Equal(16, EngineHost.Objects.Count(o => o.name == "shooter(Clone)"));
        Assert.InRange(EngineHost.Objects.Count(o => o.name == "bomber(Clone)"), 14, 15);
        // Every copy carries its spawner's 90-degree turn about y.
        Assert.All(EngineHost.Objects.Where(o => o.name.EndsWith("(Clone)")), o => Assert.Equal(90, o.transform.eulerAngles.y, 1));
    }

    [Fact]
    public void SpawnedShootersCycleTheirAnimationAndTheRotorSpins()
    {
        StartLevel(1);
        Type("wait 1.5");
        Animator shooter = EngineHost.Objects.First(o => o.name == "shooter(Clone)").GetComponent<Animator>();
        Transform rotor = Find("Rotor").transform;
        var states = new List<int>();
        for (int i = 0; i < 4 * 30; i++)
        {
            float turn = rotor.localEulerAngles.y;
            EngineHost.Step(Program.Frame);
            // The rotor turns 5 degrees each frame; adding 360 before the modulo keeps a wrap such
            // as 358 to 3 at 5.
            Assert.Equal(5, (rotor.localEulerAngles.y - turn + 360) % 360, 2);
            int state = shooter.GetInteger("EnemState");
            // Only changes are recorded, so the list holds one entry for each visit to a state.
            if (states.Count == 0 || states.Last() != state)
            {
                states.Add(state);
            }
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 0, 1 }, states.Take(8));
    }
}
