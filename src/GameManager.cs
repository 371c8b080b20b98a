/*
 * Runs the in-level UI flow. Button handlers load scenes or pause and resume, and two coroutines
 * show the level-complete or game-over panel after a one second delay. Level progress lives in
 * Preferences.Instance, which btn_Next and waitlevelComplete update. Pausing sets Time.timeScale
 * to 0 and swaps the GamePlay panel for an overlay.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
    public GameObject LevelComplete;
    public GameObject GamePlay;
    public GameObject GameOver;
    public GameObject pausePanel;
    public GameObject nextButton;
    public GameObject moreFunDial;
    void Start () {
        // Time scale and audio pause carry over between scenes, so they are reset here after a
        // coroutine below has frozen both.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Time.timeScale = 1;
        AudioListener.pause = false;
        moreFunDial.SetActive(false);
    }
	
    public void btn_Next(){
        // The stored level is incremented before the loading scene runs, so the loading scene
        // reads the next level's number.
        Preferences.Instance.Level++;
        Application.LoadLevel ("LoadingScene");
    }
    public void btn_MainMenu(){
        Application.LoadLevel ("MainMenu");
    }
	public void btn_Replay(){
		Application.LoadLevel ("LoadingScene");
	}

    public void btn_pause()
    {
        Time.timeScale = 0;
        GamePlay.SetActive(false);
        pausePanel.SetActive(true);
    }
    public void btn_resume()
    {
        Time.timeScale = 1;
        GamePlay.SetActive(true);
        pausePanel.SetActive(false);
    }

    public void btn_moreFun(){
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void GameOverFunc()
    {
        StartCoroutine(waitGameOver());
    }
    public void levelComplete()
    {
        StartCoroutine(waitlevelComplete());
        
    }

    IEnumerator waitlevelComplete()
    {
        Debug.Log("Level Complete");
        yield return new WaitForSeconds(1.0f);
        // A level is unlocked only when the player finishes the highest unlocked one, capped at
        // 10. For example, Level 3 with LevelUnlock 3 raises it to 4, while replaying level 2
        // leaves it at 3.
        if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock && Preferences.Instance.LevelUnlock < 10)
        {
            Preferences.Instance.LevelUnlock++;
        }
        Time.timeScale = 0;
        GamePlay.SetActive(false);
        LevelComplete.SetActive(true);
        // Past the last level there is no next level, so Next is hidden and the more-fun dialog is
        // shown instead.
        if(Preferences.Instance.Level >= 10){
            nextButton.SetActive(false);
            moreFunDial.SetActive(true);
        }
        AudioListener.pause = true;
    }
    IEnumerator waitGameOver()
    {
        yield return new WaitForSeconds(1.0f);

        GameOver.SetActive(true);
        GamePlay.SetActive(false);
        Time.timeScale = 0;
        AudioListener.pause = true;
    }
}
