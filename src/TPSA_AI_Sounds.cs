using UnityEngine;

public class TPSA_AI_Sounds : MonoBehaviour {

	
	public static TPSA_AI_Sounds Instance; //Not multiplayer compatible, many instances needed.
	
	
	//Array with the Footsteps ConcreteGround:
	public AudioClip[] FootstepsConcrete;
	
	//Array with the Footsteps DirtyGround:
	public AudioClip[] FootstepsDirty;
	
	//Array with the Footsteps ForestGround:
	public AudioClip[] FootstepsForest;
	
	//Array with the Footsteps GravelGround:
	public AudioClip[] FootstepsGravel;
	
	//Array with the Footsteps MetalGround:
	public AudioClip[] FootstepsMetal;
	
	//Array with the Footsteps WoodGround:
	public AudioClip[] FootstepsWood;
	

	void Awake () {
		// Each Awake overwrites Instance, so it holds the last one awakened.
		Instance = this;
	}

	public AudioClip SelectHitAudio (string HitTag) {
		// Stays null for tags without a case or for empty arrays, so callers must handle null.
		AudioClip SelectedSound = null; //The sound we will play
		switch(HitTag){
		case "Concrete":
                // Without this check, an empty array would be indexed out of range.
                if (FootstepsConcrete.Length > 0)
                {
                    // Integer Random.Range excludes its max, so with 3 clips the index is 0, 1 or
                    // 2.
                    SelectedSound = FootstepsConcrete[Random.Range(0, FootstepsConcrete.Length)];
                }
                break;
            
            case "Metal":
                if (FootstepsMetal.Length > 0)
                {
                    SelectedSound = FootstepsMetal[Random.Range(0, FootstepsMetal.Length)];
                }
                break;
            
            case "Wood":
                if (FootstepsWood.Length > 0)
                {
                    SelectedSound = FootstepsWood[Random.Range(0, FootstepsWood.Length)];
                }
                break;
            
            case "Forest":
                if (FootstepsForest.Length > 0)
                {
                    SelectedSound = FootstepsForest[Random.Range(0, FootstepsForest.Length)];
                }
                break;
            
            case "Dirty":
                if (FootstepsDirty.Length > 0)
                {
                    SelectedSound = FootstepsDirty[Random.Range(0, FootstepsDirty.Length)];
                }
                break;
            
            case "Gravel":
                if (FootstepsGravel.Length > 0)
                {
                    SelectedSound = FootstepsGravel[Random.Range(0, FootstepsGravel.Length)];
                }
                break;
		}
		return SelectedSound;
	}


}
