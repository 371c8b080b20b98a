/*
 * Runs one pass through the game without the editor. It builds the main menu by hand and presses
 * Play, then loads the play level and builds its managers, race and player car. It drives the car
 * through each waypoint with trigger messages and prints what the scripts show along the way.
 * Fields are wired right after AddComponent and before any Engine.Step, because scripts wake only
 * on the next frame, so Awake and Start see the fields set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part on the engine stand-in: builds the objects of each scene as the editor
/// would, wires the scripts' fields, steps frames, presses buttons and sends the trigger messages.
/// </summary>
class Program {
    /// <summary>
    /// The object is switched on or off before any script is added, so the wake in SetActive(true)
    /// finds only its Transform. Scripts added later wake on the next Engine.Step, or when an
    /// inactive object is switched on.
    /// </summary>
    static GameObject Obj(string name, bool active = true) {
        GameObject g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Steps 0.1-second frames while the summed float t stays below seconds, which gives about ten
    /// frames per second asked for.
    /// </summary>
    static void Run(float seconds) {
        for (float t = 0; t < seconds; t += 0.1f) {
            Engine.Step(0.1f);
        }
    }

    static void Main() {
        Console.WriteLine("> MainMenu");
        MainMenuUI menu = Obj("Canvas").AddComponent<MainMenuUI>();
        menu.BtnClickClip = new AudioClip { name = "Click" };
        menu.MainMenu = Obj("MainMenu");
        menu.panelLevel = Obj("PanelLevel", false);
        menu.helpScreen = Obj("Help", false);
        menu.exit_Panel = Obj("Exit", false);
        menu.rate_Us_Panel = Obj("RateUs", false);
        // A prefab lies outside the scene, so Find does not see it, and its Show_Ad does not wake
        // until a copy is instantiated.
        GameObject adPrefab = Engine.Prefab("Ad_Show");
        adPrefab.AddComponent<Show_Ad>();
        Obj("Ad_Manager").AddComponent<Ad_Manager>().Ad_Show = adPrefab;
        // Awake and Start of the menu and the ad manager run in the first frame. Any Invokes or
        // coroutine waits that fall due within 3.5 seconds also run.
        Run(3.5f);
        menu.btn_Play();
        Console.WriteLine("> Play pressed, level panel shown: " + menu.panelLevel.activeSelf);

        // The level panel's button and the LoadingScene load the play level.
        Application.LoadLevel("Level");
        // Level comes from PlayerPrefs, which the load leaves alone, so it shows any value stored
        // before the load, or 1 if none was stored.
        Console.WriteLine("> Level " + Preferences.Instance.Level);
        AD ad = Obj("AD").AddComponent<AD>();
        ad.blackImage = Obj("BlackImage", false);
        ad.BG_Music = Obj("Music").AddComponent<AudioSource>();
        GameManager gm = Obj("GameManager").AddComponent<GameManager>();
        gm.GamePlay = Obj("GamePlay");
        gm.LevelComplete = Obj("LevelComplete", false);
        gm.GameOver = Obj("GameOver", false);
        gm.pausePanel = Obj("Pause", false);
        gm.nextButton = Obj("Next");
        gm.moreFunDial = Obj("MoreFun");
        Money_Manager mm = Obj("Money").AddComponent<Money_Manager>();
        mm.T_Player_Money = Obj("MoneyText").AddComponent<Text>();

        // The race is made switched off, so its script and the waypoint triggers below stay asleep
        // until something switches it on. It is levelManager's only level.
        GameObject race = Obj("Race", false);
        Calculate_Result result = race.AddComponent<Calculate_Result>();
        result.GM = gm;
        result.MM = mm;
        result.Money_Reward = 500;
        result.T_Timer = Obj("Timer").AddComponent<Text>();
        result.WayPoints = new List<Transform>();
        // Creates two waypoints at 50 and 100 along z. Each is a child of the race, so it follows
        // the race's active state, and each is given its 1-based order.
        for (int i = 1; i <= 2; i++) {
            GameObject point = Obj("WayPoint" + i);
            point.transform.parent = race.transform;
            point.transform.position = new Vector3(0, 0, 50 * i);
            Validate_Trigger trigger = point.AddComponent<Validate_Trigger>();
            trigger.My_Number = i;
            trigger.CR = result;
            result.WayPoints.Add(point.transform);
        }
        GameObject car = Obj("PlayerCar");
        car.tag = "Car_Colliders";
        Collider carCollider = car.AddComponent<BoxCollider>();
        levelManager levels = Obj("LevelManager").AddComponent<levelManager>();
        levels.Levels = new GameObject[] { race };
        levels.spawningPoints = new GameObject[] { Obj("SpawnPoint") };
        levels.Player = car;
        levels.respawnPlayer = true;

        Run(2);
        Console.WriteLine("> " + result.T_Timer.text + ", money " + mm.T_Player_Money.text);
        foreach (Transform point in result.WayPoints) {
            // Moving the car only sets its position, because nothing here detects overlap. The
            // trigger message is therefore sent by hand, to every component on the waypoint that
            // has OnTriggerEnter.
            car.transform.position = point.position;
            point.gameObject.SendMessage("OnTriggerEnter", carCollider);
            Run(1);
            Console.WriteLine("> " + point.name + " reached, " + result.T_Timer.text);
        }
        // Steps at most 100 frames and stops early once the completion panel is on, so a run that
        // never completes still ends.
        for (int frame = 0; frame < 100 && !gm.LevelComplete.activeSelf; frame++) {
            Engine.Step(0.1f);
        }
        Console.WriteLine("> Level " + Preferences.Instance.Level + " completed: " + gm.LevelComplete.activeSelf);
        Console.WriteLine("> Money " + mm.T_Player_Money.text + ", LevelUnlock " + Preferences.Instance.LevelUnlock);
    }
}
