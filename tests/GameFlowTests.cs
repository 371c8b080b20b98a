using UnityEngine;
using Xunit;

public class GameFlowTests : SceneTest {
    [Fact]
    public void LevelCompleteUnlocksTheNextLevelAndNextLoadsIt() {
        GameManager gm = Game();
        Run(0.1f);
        gm.levelComplete();
        Run(0.5f);
        Assert.False(Completed(gm));
        Run(0.6f);
        Assert.True(Completed(gm));
        Assert.False(gm.GamePlay.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal(2, Preferences.Instance.LevelUnlock);
        Assert.True(gm.nextButton.activeSelf);

        gm.btn_Next();
        Assert.Equal(2, Preferences.Instance.Level);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
    }

    [Fact]
    public void ReplayingAnOlderLevelUnlocksNothing() {
        Preferences.Instance.LevelUnlock = 3;
        GameManager gm = Game();
        Run(0.1f);
        gm.levelComplete();
        Run(1.1f);
        Assert.Equal(3, Preferences.Instance.LevelUnlock);
    }

    [Fact]
    public void TheLastLevelStopsAtTenAndOffersMoreFun() {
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
        gm = Game();
        gm.btn_MainMenu();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        gm.btn_moreFun();
        Assert.Contains("developer", Application.openedURL);
    }
}
