/*
 * Exercises the main menu and the ad scripts. Menu() builds MainMenuUI with its panels and click
 * clip and runs one frame. The menu tests press buttons and check the active panel,
 * AudioListener.pause, opened URLs and quit requests. The ad tests rely on the static
 * Admob.interstitial and MainMenuUI.preLoad, so they set these before use. Ad_Manager creates an
 * Ad_Show object carrying Show_Ad, which loads the interstitial that AD and Display_On_Awake later
 * show.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
    static MainMenuUI Menu() {
        MainMenuUI menu = Add<MainMenuUI>();
        menu.BtnClickClip = new AudioClip();
        menu.MainMenu = Obj("MainMenu");
        menu.panelLevel = Obj("PanelLevel", active: false);
        menu.helpScreen = Obj("Help", active: false);
        menu.exit_Panel = Obj("Exit", active: false);
        menu.rate_Us_Panel = Obj("RateUs");
        Run(0.1f);
        return menu;
    }

    [Fact]
    public void PlayShowsTheLevelPanelWithAClick() {
        MainMenuUI menu = Menu();
        menu.btn_Play();
        Assert.False(menu.MainMenu.activeSelf);
        Assert.True(menu.panelLevel.activeSelf);
        AudioSource click = menu.GetComponent<AudioSource>();
        // The click is played by an AudioSource on the menu's own object, using the assigned clip.
        Assert.Same(menu.BtnClickClip, click.clip);
        Assert.True(click.isPlaying);
    }

    [Fact]
    public void HelpAndExitPauseAudioUntilBackOrNo() {
        MainMenuUI menu = Menu();
        menu.btn_help();
        Assert.True(menu.helpScreen.activeSelf);
        Assert.False(menu.MainMenu.activeSelf);
        // The help screen and the exit panel pause all audio through AudioListener.pause. Going
        // back or answering no resumes it.
        Assert.True(AudioListener.pause);
        menu.btn_help_Back();
        Assert.False(menu.helpScreen.activeSelf);
        Assert.True(menu.MainMenu.activeSelf);
        Assert.False(AudioListener.pause);

        menu.btn_Exit();
        Assert.True(menu.exit_Panel.activeSelf);
        Assert.True(AudioListener.pause);
        menu.btn_Exit_No();
        Assert.False(menu.exit_Panel.activeSelf);
        Assert.True(menu.MainMenu.activeSelf);
        Assert.False(AudioListener.pause);
        // Yes only requests that the application quit.
        menu.btn_Exit_Yes();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RateAndMoreFunOpenTheStoreAndReturn() {
        MainMenuUI menu = Menu();
        // Later closes the panel without opening any URL. Rate now opens a URL containing
        // "details" and also closes the panel.
        menu.btn_rate_Later();
        Assert.False(menu.rate_Us_Panel.activeSelf);
        Assert.True(menu.MainMenu.activeSelf);
        Assert.Null(Application.openedURL);
        // The panel is reopened so that rate now is checked from the same starting state.
        menu.rate_Us_Panel.SetActive(true);
        menu.btn_rate_Now();
        Assert.Contains("details", Application.openedURL);
        Assert.False(menu.rate_Us_Panel.activeSelf);
        Assert.True(menu.MainMenu.activeSelf);
        menu.btn_More_Fun();
        Assert.Contains("developer", Application.openedURL);
    }

    [Fact]
    public void EveryVisitCountsAndLateAdRunsThreeSecondsAfterStart() {
        // preLoad is static and outlives a menu, so it is cleared first. It turns true between 2.5
        // s and about 3.1 s after start.
        MainMenuUI.preLoad = false;
        Menu();
        Run(2.5f);
        Assert.False(MainMenuUI.preLoad);
        Run(0.6f);
        Assert.True(MainMenuUI.preLoad);
        // Loading MainMenu and building a second menu counts as a second visit, so two visits give
        // a RateUs of 2.
        Application.LoadLevel("MainMenu");
        Menu();
        Assert.Equal(2, Preferences.Instance.RateUs);
    }

    /// <summary>
    /// The prefab is named Ad_Show because the tests look the spawned copy up by that name.
    /// </summary>
    static GameObject AdPrefab() {
        GameObject prefab = Engine.Prefab("Ad_Show");
        prefab.AddComponent<Show_Ad>();
        return prefab;
    }

    [Fact]
    public void OneAdObjectSurvivesLoadsAndLoadsAnInterstitial() {
        // The interstitial is static, so any ad left by an earlier test is cleared first.
        Admob.interstitial = null;
        GameObject prefab = AdPrefab();
        Assert.Null(GameObject.Find("Ad_Show"));
        Add<Ad_Manager>().Ad_Show = prefab;
        // The Ad_Show object exists after 0.3 s, but the interstitial is only loaded after a
        // further 0.3 s.
        Run(0.3f);
        GameObject adShow = GameObject.Find("Ad_Show");
        Assert.NotNull(adShow);
        Assert.Null(Admob.interstitial);
        Run(0.3f);
        InterstitialAd loaded = Admob.interstitial;
        Assert.True(loaded.IsLoaded());

        // After a scene load, a second Ad_Manager must find the surviving Ad_Show and not create
        // another.
        Application.LoadLevel("Level");
        Add<Ad_Manager>().Ad_Show = prefab;
        Run(1);
        Assert.Same(adShow, GameObject.Find("Ad_Show"));
        // A second Ad_Show would have fetched a new interstitial.
        Assert.Same(loaded, Admob.interstitial);
    }

    [Fact]
    public void AdShowsTheLoadedAdThenKeepsTheScreenBlackOneSecond() {
        Add<Ad_Manager>().Ad_Show = AdPrefab();
        // 0.7 s is past the point where the interstitial has finished loading.
        Run(0.7f);
        InterstitialAd first = Admob.interstitial;
        AD ad = Add<AD>();
        ad.blackImage = Obj("Black", active: false);
        ad.BG_Music = Add<AudioSource>();
        Run(0.1f);
        // AD shows the loaded interstitial on its first frame and leaves it undestroyed until it
        // is closed.
        Assert.True(first.shown);
        Assert.False(first.destroyed);
        // Closing destroys the shown ad and loads a fresh one. The black image then covers the
        // screen and the music stops, and both are undone a second later.
        first.Close();
        Assert.True(first.destroyed);
        Assert.True(Admob.interstitial.IsLoaded());
        Assert.True(ad.blackImage.activeSelf);
        Assert.False(ad.BG_Music.isPlaying);
        Run(1);
        Assert.False(ad.blackImage.activeSelf);
        Assert.True(ad.BG_Music.isPlaying);
    }

    [Fact]
    public void DisplayOnAwakeShowsTheAd() {
        Add<Ad_Manager>().Ad_Show = AdPrefab();
        Run(0.7f);
        InterstitialAd first = Admob.interstitial;
        // Display_On_Awake shows the loaded ad as soon as it is created.
        Add<Display_On_Awake>();
        Run(0.1f);
        Assert.True(first.shown);
    }

    [Fact]
    public void DisplayAdDoesNothingWhileNoneIsLoaded() {
        Show_Ad show = Add<Show_Ad>("Ad_Show");
        // A newly made InterstitialAd is not loaded, so Display_Ad must neither show it nor
        // replace it.
        InterstitialAd pending = new InterstitialAd(Admob.admobIdS);
        Admob.interstitial = pending;
        show.Display_Ad();
        Assert.False(pending.shown);
        Assert.Same(pending, Admob.interstitial);
    }
}
