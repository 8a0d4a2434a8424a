/*
 * Each test drives the game with scripted key presses, clicks and waits. It then checks which
 * panels are active, the GameManager main state, and what was written to PlayerPrefs,
 * Advertisement, EngineHost and SocialNetworks. Play opens a run with its steps and Type adds
 * further steps to that same run. Most tests begin with a 3.1 s wait so that the START screen has
 * handed over to MENU. Each expected bool array lines up with the order of the objects passed to
 * Shown. PlayerPrefs values set before Play stand in as saved progress.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using static GameManager.MainStates;

public class MenuTests : GameTest
{
    [Fact]
    public void StartUpShowsStartThenTheMenuPanels()
    {
        // Escape has no back step in START: nothing happens.
        Play("key Escape");
        Assert.Equal(START, State);
        Assert.False(Gui.MenuObj.activeSelf);

        // The menu scene's own GameManager, made on the frame Escape ran, shows START for 3 s.
        Type("wait 2.9");
        Assert.Equal(START, State);
        string screen = Type("wait 0.2");
        Assert.Contains("[Menu] MENU | shown: MenuObj mainMenuObject |", screen);
    }

    [Fact]
    public void ButtonsAndEscapeMoveBetweenTheMenuScreens()
    {
        Play("wait 3.1", "click OnOptions");
        Assert.Equal(OPTIONS, State);
        // Opening Options also plays the first s1 source, which is the click sound this test
        // expects.
        Assert.True(SoundManager.Instance.s1[0].isPlaying);
        Assert.Equal(new[] { true, false }, Shown(Gui.OptionsObj, Gui.MenuObj));
        Type("key Escape");
        Assert.Equal(new[] { false, true }, Shown(Gui.OptionsObj, Gui.MenuObj));

        Type("click OnGameLevels");
        Assert.Equal(new[] { true, false }, Shown(Gui.levelsObject, Gui.MenuObj));
        Type("key Escape");
        Assert.Equal(new[] { false, true }, Shown(Gui.levelsObject, Gui.MenuObj));

        Type("click OnHowToPlay");
        Assert.Equal(HOWTOPLAY, State);
        Type("key Escape");
        Assert.Equal(MENU, State);

        Type("click OnOptions", "click BackInOptions");
        Assert.Equal(new[] { false, true }, Shown(Gui.OptionsObj, Gui.MenuObj));

        // Ad counts are compared relative to the count taken just before, because earlier steps or
        // tests may already have shown ads.
        int ads = Advertisement.shownCount;
        Type("click OnQuit");
        Assert.Equal(new[] { true, false }, Shown(Gui.quitObj, Gui.MenuObj));
        Assert.Equal(ads + 1, Advertisement.shownCount);
        Type("click QuitNo");
        Assert.Equal(new[] { false, true }, Shown(Gui.quitObj, Gui.MenuObj));

        // Escape on MENU leads to the QUIT state instead of leaving at once; only QuitYes sets the
        // engine's quit request.
        Type("key Escape");
        Assert.Equal(QUIT, State);
        Type("click QuitYes");
        Assert.True(EngineHost.quitRequested);
    }

    [Fact]
    public void UnlockedLevelsLoseTheirCoverAndALevelButtonStartsThatLevel()
    {
        // With LockLevel 3, the covers on levels 2 and 3 are hidden and those on levels 4 and 10
        // stay active, so levels up to the saved value are open.
        PlayerPrefs.SetInt("LockLevel", 3);
        Play("wait 3.1", "click OnGameLevels");
        Assert.Equal(new[] { false, false, true, true }, Shown(Gui.unLock2, Gui.unLock3, Gui.unLock4, Gui.unLock10));

        Type("click OnLevelSelect 3");
        Assert.Equal("myScene", SceneManager.GetActiveScene().name);
        Assert.Equal(GAME, State);
        Assert.Equal(new[] { true, false }, Shown(Gui.gameHUDObj, Gui.levelsObject));
        // Only the selected level's object is active in myScene, so the expected pattern shows
        // just Level3.
        Assert.Equal(new[] { false, false, true, false }, Shown(Find("Level1"), Find("Level2"), Find("Level3"), Find("Level4")));
    }

    [Fact]
    public void WeaponsAreOfferedByProgressAndTheEquippedGunIsCarriedIntoTheHunt()
    {
        PlayerPrefs.SetInt("LockLevel", 3);
        Play("wait 3.1", "click onWeaponsScreen");
        Assert.Equal(WEAPONS, State);
        // With LockLevel 3, the Equip buttons for guns 2 and 3 are offered and gun 4's is not.
        Assert.Equal(new[] { true, true, false }, Shown(Gui.Equip2, Gui.Equip3, Gui.Equip4));
        Assert.Equal(new[] { false, false, true }, Shown(Gui.EqipText1, Gui.EqipText2, Gui.EqipText3));

        Type("click EquipGun3", "click wepon4");
        // EquipGun3 stores 2, so CurrentGun is zero-based. Clicking wepon4 afterwards only changes
        // the preview (wep4 shown) and leaves the saved gun alone.
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentGun", 0));
        // activeImage3 is the only one hidden, which marks gun 3 as the equipped one.
        Assert.Equal(new[] { true, true, false, true }, Shown(Gui.activeImage1, Gui.activeImage2, Gui.activeImage3, Gui.activeImage4));
        Assert.Equal(new[] { false, false, false, true }, Shown(Gui.wep1, Gui.wep2, Gui.wep3, Gui.wep4));

        Type("key Escape");
        Assert.Equal(new[] { false, true }, Shown(Gui.WeaponsObj, Gui.MenuObj));
        Type("click OnLevelSelect 1");
        // The level spawns Gun3, the equipped gun, and not the previewed wep4.
        Assert.Equal(new[] { false, false, true, false }, Shown(Find("Gun1"), Find("Gun2"), Find("Gun3"), Find("Gun4")));
    }

    [Fact]
    public void EnvironmentArrowsStepThroughSnowDesertAndGreen()
    {
        Play("wait 3.1", "click OnOptions");
        GameObject[] picks = { Gui.Snow, Gui.Desert, Gui.Green, Gui.PrevLevel, Gui.NextLevel };
        // Snow starts selected with the PrevLevel arrow hidden. Two EnvNext1 clicks reach Green,
        // where NextLevel hides. Two EnvNext2 clicks walk back to Snow.
        Assert.Equal(new[] { true, false, false, false, true }, Shown(picks));
        Type("click EnvNext1");
        Assert.Equal(new[] { false, true, false, true, true }, Shown(picks));
        Type("click EnvNext1");
        Assert.Equal(new[] { false, false, true, true, false }, Shown(picks));
        Type("click EnvNext2", "click EnvNext2");
        Assert.Equal(new[] { true, false, false, false, true }, Shown(picks));
    }

    [Fact]
    public void ControlsChoiceIsSavedAndSwapsItsButtons()
    {
        Play("wait 3.1", "click OnOptions", "click OnTOuch");
        Assert.Equal(new[] { false, true }, Shown(Gui.touchon, Gui.touchoff));
        // The run is reset before reading Controls so the saved value is checked. The default of
        // -1 tells an unset key apart from 0.
        EngineHost.Reset();
        Assert.Equal(1, PlayerPrefs.GetInt("Controls", -1));

        Play("wait 3.1", "click OnOptions", "click OnTilt");
        Assert.Equal(new[] { true, false }, Shown(Gui.touchon, Gui.touchoff));
        EngineHost.Reset();
        Assert.Equal(0, PlayerPrefs.GetInt("Controls", -1));
    }

    [Fact]
    public void PauseAsksForAnAdAndResumeBringsBackTheGameAndItsSound()
    {
        StartLevel(1);
        int ads = Advertisement.shownCount;
        Type("key Escape");
        Assert.Equal(PAUSE, State);
        Assert.Equal(new[] { true, false }, Shown(Gui.pauseObj, Gui.gameHUDObj));
        Assert.Equal(ads + 1, Advertisement.shownCount);
        // When ads are on, pausing shows an ad and keeps timeScale at 1.
        Assert.Equal(1, Time.timeScale);

        Type("click OnResume");
        Assert.Equal(GAME, State);
        Assert.Equal(new[] { false, true }, Shown(Gui.pauseObj, Gui.gameHUDObj));
        // Resume restores the s1[0] volume to 100 and every m1 source to 0.3.
        Assert.Equal(100, SoundManager.Instance.s1[0].volume);
        Assert.All(SoundManager.Instance.m1, source => Assert.Equal(0.3f, source.volume));
    }

    [Fact]
    public void WithoutAdsPauseStopsTimeUntilResume()
    {
        PlayerPrefs.SetInt("noads", 1);
        StartLevel(1);
        int ads = Advertisement.shownCount;
        Type("wait 1", "click OnPause", "wait 5");
        // With noads set, pausing shows no ad and freezes time. The timer reads 59 after one
        // played second and does not move during the five paused seconds.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("59", Gui.gameTimerTxt.text);
        Assert.Equal(ads, Advertisement.shownCount);

        Type("click OnResume", "wait 2");
        Assert.Equal("56", Gui.gameTimerTxt.text);
    }

    [Fact]
    public void RestartNextLevelAndBackToTheMenu()
    {
        StartLevel(2);
        GameObject player = Find("Player");
        Type("wait 2", "click OnRestart");
        // The == comparison is used instead of Assert.Null because a destroyed UnityEngine.Object
        // compares equal to null through Unity's overloaded operator, while the C# reference
        // itself is still non-null.
        Assert.True(player == null);
        Assert.Equal(GAME, State);
        // Restart puts the level timer back to 60 and leaves the Loading panel hidden.
        Assert.Equal("60", Gui.gameTimerTxt.text);
        Assert.False(Gui.Loading.activeSelf);

        Type("click onNextLevel");
        // onNextLevel moves from level 2 to level 3 and activates that level's object.
        Assert.Equal(3, LevelManager.CurrentLevel);
        Assert.True(Find("Level3").activeSelf);

        // Escape on the time-out's MISSIONFAILED quits to the menu scene: START, then the menu.
        Type("wait 64", "key Escape", "wait 0.1");
        Assert.Equal(START, State);
        Assert.Contains("[Menu] MENU | shown: MenuObj mainMenuObject |", Type("wait 3"));
        Assert.Null(Find("Player"));

        // After the tenth level the next one wraps to the menu scene.
        Type("click OnLevelSelect 10", "click onNextLevel");
        Assert.Equal(0, LevelManager.CurrentLevel);
        Assert.Contains("[Menu] MENU | shown: MenuObj mainMenuObject |", Type("wait 3.1"));
    }

    [Fact]
    public void LinksOpenTheirPagesAndShareHandsTheGamesPageToTheShareSheet()
    {
        Play("wait 3.1");
        // Each link click leaves its URL in EngineHost.openedURL. The four must be distinct https
        // pages.
        string[] pages = new[] { "MoreApps", "Rate", "dinolink", "frontlinelink" }
            .Select(button => { Type("click " + button); return EngineHost.openedURL; }).ToArray();
        Assert.All(pages, page => Assert.StartsWith("https://", page));
        Assert.Equal(4, pages.Distinct().Count());

        Type("click share");
        // Share passes the Rate page, pages[1], along with a non-empty title.
        Assert.Equal(pages[1], SocialNetworks.sharedURL);
        Assert.False(string.IsNullOrEmpty(SocialNetworks.sharedTitle));
    }

    [Fact]
    public void TheCanvasSurvivesSceneLoads()
    {
        Play("wait 3.1");
        GUIManager gui = Gui;
        // MenuBackdrop exists only in the menu scene, so it disappears once a level loads.
        Assert.NotNull(Find("MenuBackdrop"));
        Type("click OnLevelSelect 1");
        Assert.Null(Find("MenuBackdrop"));
        Type("click BackTOMenu", "wait 3.1");
        Assert.Null(Find("Player"));
        Assert.True(Scenes.Canvas != null);
        // The canvas and the GUIManager instance are the same objects after going to a level and
        // back, so references held across scene loads stay valid.
        Assert.Same(gui, GUIManager.Instance);
        Assert.True(gui.MenuObj.activeSelf);
    }
}
