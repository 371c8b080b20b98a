/*
 * Drives GameManager and levelManager through whole play sessions. Each test builds the objects
 * with the SceneTest helpers, calls the button and event methods the UI would call, then steps
 * frames with Run. It then checks the panels, Time.timeScale, AudioListener.pause, Preferences and
 * the loaded scene name. Tests that need another level write Preferences.Instance before Game(),
 * so the values are in place when its first frames run.
 */
using UnityEngine;
using Xunit;

public class GameFlowTests : SceneTest {
    [Fact]
    public void LevelCompleteUnlocksTheNextLevelAndNextLoadsIt() {
        GameManager gm = Game();
        // One frame lets the manager finish starting before levelComplete is called.
        Run(0.1f);
        gm.levelComplete();
        // The completion panel is delayed. It is still hidden 0.5 s after the call and shown after
        // another 0.6 s, so the delay falls between those two points.
        Run(0.5f);
        Assert.False(Completed(gm));
        Run(0.6f);
        Assert.True(Completed(gm));
        Assert.False(gm.GamePlay.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        // Completing the level just played raises LevelUnlock by one, here to 2.
        Assert.Equal(2, Preferences.Instance.LevelUnlock);
        Assert.True(gm.nextButton.activeSelf);

        // btn_Next advances Preferences.Level and goes through LoadingScene rather than loading
        // the level itself.
        gm.btn_Next();
        Assert.Equal(2, Preferences.Instance.Level);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
    }

    [Fact]
    public void ReplayingAnOlderLevelUnlocksNothing() {
        // An unlock of 3 already lies beyond the next level, so completion must leave it at 3 and
        // never lower it.
        Preferences.Instance.LevelUnlock = 3;
        GameManager gm = Game();
        Run(0.1f);
        gm.levelComplete();
        Run(1.1f);
        Assert.Equal(3, Preferences.Instance.LevelUnlock);
    }

    [Fact]
    public void TheLastLevelStopsAtTenAndOffersMoreFun() {
        // Level 10 is the last one. Completing it unlocks no eleventh level, hides Next and brings
        // up the more-fun dialog, which stays hidden during play.
        Preferences.Instance.Level = 10;
        Preferences.Instance.LevelUnlock = 10;
        GameManager gm = Game();
        Run(0.1f);
        Assert.False(gm.moreFunDial.activeSelf);
        gm.levelComplete();
        Run(1.1f);
        Assert.Equal(10, Preferences.Instance.LevelUnlock);
        Assert.False(gm.nextButton.activeSelf);
        Assert.True(gm.moreFunDial.activeSelf);
    }

    [Fact]
    public void PauseFreezesAndResumeUndoes() {
        GameManager gm = Game();
        Run(0.1f);
        // Unlike completion and game over, pausing takes effect at once, with no frames stepped.
        gm.btn_pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(gm.pausePanel.activeSelf);
        Assert.False(gm.GamePlay.activeSelf);
        gm.btn_resume();
        Assert.Equal(1, Time.timeScale);
        Assert.False(gm.pausePanel.activeSelf);
        Assert.True(gm.GamePlay.activeSelf);
    }

    [Fact]
    public void GameOverShowsItsPanelASecondLater() {
        GameManager gm = Game();
        Run(0.1f);
        // Game over uses the same timing as completion: hidden after 0.5 s, shown after a further
        // 0.6 s.
        gm.GameOverFunc();
        Run(0.5f);
        Assert.False(Failed(gm));
        Run(0.6f);
        Assert.True(Failed(gm));
        Assert.False(gm.GamePlay.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void ButtonsLoadTheirScenes() {
        GameManager gm = Game();
        gm.btn_Replay();
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        // A new GameManager is built for the main-menu button after the replay load.
        gm = Game();
        gm.btn_MainMenu();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // More fun opens a URL instead of loading a scene.
        gm.btn_moreFun();
        Assert.Contains("developer", Application.openedURL);
    }
}

/// <summary>
/// Checks that levelManager switches on the saved level and, when asked, moves the player to that
/// level's spawn point.
/// </summary>
public class LevelStartTests : SceneTest {
    /// <summary>
    /// Builds two hidden levels, two spawn points (the second at (5, 0, 7) with yaw 90) and a
    /// player at the origin.
    /// </summary>
    static levelManager Levels(bool respawn) {
        levelManager levels = Add<levelManager>();
        levels.Levels = new GameObject[] { Obj("Level1", active: false), Obj("Level2", active: false) };
        levels.spawningPoints = new GameObject[] { Obj("Spawn1"), Obj("Spawn2") };
        levels.spawningPoints[1].transform.position = new Vector3(5, 0, 7);
        levels.spawningPoints[1].transform.eulerAngles = new Vector3(0, 90, 0);
        levels.Player = Obj("Player");
        levels.respawnPlayer = respawn;
        return levels;
    }

    [Fact]
    public void TheSavedLevelIsOnAndThePlayerSpawnsAtItsPoint() {
        // Level 2 selects index 1 of both arrays, so level numbers are one-based here.
        Preferences.Instance.Level = 2;
        levelManager levels = Levels(true);
        Run(0.1f);
        Assert.False(levels.Levels[0].activeSelf);
        Assert.True(levels.Levels[1].activeSelf);
        Transform player = levels.Player.transform;
        Assert.Equal(new Vector3(5, 0, 7), player.position);
        // The position is applied on the first frame but the yaw is still 0. The 90° turn only
        // shows up one frame later.
        Assert.Equal(0, player.eulerAngles.y, 3);
        Run(0.1f);
        Assert.Equal(90, player.eulerAngles.y, 3);
    }

    [Fact]
    public void WithoutRespawnThePlayerStays() {
        // With no level written, index 0 is switched on, and the player keeps its starting
        // position.
        levelManager levels = Levels(false);
        Run(0.3f);
        Assert.True(levels.Levels[0].activeSelf);
        Assert.Equal(new Vector3(0, 0, 0), levels.Player.transform.position);
    }
}
