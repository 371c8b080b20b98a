using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs so it outlives level loads. Level and LevelUnlock
/// are 1-based.
/// </summary>
public class Preferences {
    public static readonly Preferences Instance = new Preferences();

    public int Level {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }
    public int LevelUnlock {
        get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
        set { PlayerPrefs.SetInt("LevelUnlock", value); }
    }
    public int RateUs {
        get { return PlayerPrefs.GetInt("RateUs", 0); }
        set { PlayerPrefs.SetInt("RateUs", value); }
    }
}
