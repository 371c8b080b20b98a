/*
 * Handles main-menu buttons by toggling the menu, level, help, exit and rate panels, and each
 * button plays a click sound. The help screen and the exit prompt pause the audio listener, and
 * leaving them clears the pause. Start also resets time scale and audio, which a finished level
 * may have left stopped.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour {
    public AudioClip BtnClickClip;
    AudioSource srcBtnClick;
    public GameObject MainMenu;
    public GameObject panelLevel;
    public GameObject helpScreen;
    public GameObject exit_Panel;
    public GameObject rate_Us_Panel;
    /// <summary>
    /// Static, so the value survives scene reloads; lateAd sets it three seconds after the first
    /// menu load.
    /// </summary>
    public static bool preLoad = false;

    // Use this for initialization
    void Start () {
        // The click source is created at runtime, so PlaySound depends on Start having run first.
        srcBtnClick = gameObject.AddComponent<AudioSource>();
        AudioListener.pause = false;
        Time.timeScale = 1;
        // Counts menu visits in persistent preferences, one for each time this menu starts.
        Preferences.Instance.RateUs++;
        Invoke("lateAd",3f);
    }

    void lateAd(){
        if(!preLoad){
            preLoad = true;
        }
    }
	
	public void btn_Play(){
        PlaySound();
        MainMenu.SetActive (false);
		panelLevel.SetActive(true);	
	}
    public void btn_RemoveAds(){
    }
    public void btn_help(){
        PlaySound();
        MainMenu.SetActive(false);
        helpScreen.SetActive(true);
        AudioListener.pause = true;
    }
    public void btn_help_Back(){
        PlaySound();
        MainMenu.SetActive(true);
        helpScreen.SetActive(false);
        AudioListener.pause = false;
    }
    public void btn_More_Fun()
    {
        PlaySound();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void btn_rate_Now()
    {
        PlaySound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.crazycrimecity");
        rate_Us_Panel.SetActive(false);
        MainMenu.SetActive(true);
    }
    public void btn_rate_Later()
    {
        PlaySound();
        MainMenu.SetActive(true);
        rate_Us_Panel.SetActive(false);
    }
    public void btn_Exit()
    {
        PlaySound();
        AudioListener.pause = true;
        exit_Panel.SetActive(true);
        MainMenu.SetActive(false);
    }
    public void btn_Exit_Yes()
    {
        PlaySound();
        Application.Quit();
    }
    public void btn_Exit_No()
    {
        PlaySound();
        AudioListener.pause = false;
        exit_Panel.SetActive(false);
        MainMenu.SetActive(true);
    }

    public void PlaySound()
    {
        // The clip is assigned again on every press, and Play restarts it from the beginning, so
        // rapid presses cut off the previous click.
        srcBtnClick.clip = BtnClickClip;
        srcBtnClick.Play();
    }

}
