/*
 * Activates the level object and spawn point for the stored level number, which starts at 1. For
 * example, Level 3 uses Levels[2] and spawningPoints[2].
 */
using UnityEngine;

public class levelManager : MonoBehaviour {

	public GameObject[] Levels;
	public GameObject[] spawningPoints;
	public GameObject Player;
	public bool respawnPlayer;

	int curLevel;
	// Use this for initialization
	void Start () {
        Debug.Log("level " + Preferences.Instance.Level);
			curLevel = Preferences.Instance.Level;	
		if(Player && respawnPlayer){
            		Player.transform.position = spawningPoints[curLevel-1].transform.position;
			Invoke("Rotate_Now", 0.1f);
		}
		Levels[curLevel - 1].SetActive (true);	
	}
    void Rotate_Now(){
        Player.transform.eulerAngles = spawningPoints[curLevel - 1].transform.eulerAngles;
    }
}
