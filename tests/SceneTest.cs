using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects on the engine stand-in as the editor would, and steps frames.
/// </summary>
public abstract class SceneTest {
    protected SceneTest() {
        Engine.Reset();
    }

    protected static GameObject Obj(string name = "Object", string tag = "Untagged", bool active = true) {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.SetActive(active);
        return g;
    }

    protected static T Add<T>(string name = null) where T : Component, new() {
        return Obj(name ?? typeof(T).Name).AddComponent<T>();
    }

    protected static Text Label(bool active = true) {
        return Obj("Label", active: active).AddComponent<Text>();
    }

    /// <summary>A health bar, whose parent shows or hides it.</summary>
    protected static Transform Bar(bool shown = true) {
        Transform bar = Obj("Bar").transform;
        bar.parent = Obj("HealthBar", active: shown).transform;
        return bar;
    }

    /// <summary>A collider as the physics engine hands it to OnTriggerEnter.</summary>
    protected static Collider Hit(string name, string tag = "Untagged") {
        return Obj(name, tag).AddComponent<BoxCollider>();
    }

    /// <summary>Steps frames of 0.1 s until the given time has passed.</summary>
    protected static void Run(float seconds) {
        for (float t = 0; t < seconds; t += 0.1f) {
            Engine.Step(0.1f);
        }
    }

    protected static GameManager Game() {
        GameManager gm = Add<GameManager>();
        gm.LevelComplete = Obj("LevelComplete", active: false);
        gm.GamePlay = Obj("GamePlay");
        gm.GameOver = Obj("GameOver", active: false);
        gm.pausePanel = Obj("Pause", active: false);
        gm.nextButton = Obj("Next");
        gm.moreFunDial = Obj("MoreFun");
        return gm;
    }

    protected static Money_Manager Money() {
        Money_Manager mm = Add<Money_Manager>();
        mm.T_Player_Money = Label();
        return mm;
    }

    protected static bool Completed(GameManager gm) {
        return gm.LevelComplete.activeSelf;
    }

    protected static bool Failed(GameManager gm) {
        return gm.GameOver.activeSelf;
    }
}
