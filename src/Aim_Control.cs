/*
 * Toggles aiming for the held weapon. Entering aim narrows the weapon camera's field of view and
 * shows the sniper or normal crosshair. Leaving aim restores Default_FOV and hides every overlay.
 * Swap_Aiming flips between these two states, and Swap_Sniper_Zoom moves the sniper between its
 * normal and zoomed view.
 */
using UnityEngine;

public class Aim_Control : MonoBehaviour {
	
	public Camera Weapon_Camera ;
	public GameObject Sniper_CrossHair ;
	public GameObject Normal_CrossHair ;
	public GameObject Increase_Zoom ;
	private bool IsAiming ;
	private bool IsZoomed ;
	public int Default_FOV = 60 ;
	public int  Weapon_Normal_FOV = 50;
	public int Sniper_Normal_FOV = 40 ;
	public int Sniper_Zoom_FOV = 25 ;
	public bool IsSniper ;
	public bool Has_Gun ;

	void Start () {
		Sniper_CrossHair.SetActive (false) ;
		Normal_CrossHair.SetActive (false) ;
		Increase_Zoom.SetActive (false) ;
		// A saved Weapon_Type of 2 marks the sniper; any other value, or none saved, gives the
		// normal crosshair.
		if (PlayerPrefs.GetInt ("Weapon_Type",0) == 2 ){
			IsSniper = true ;
		}else {
			IsSniper = false ;
		}
		IsAiming = false ;
		IsZoomed = false ;

	}

	void Sniper_Zoom_Normal () {
		IsZoomed = false;
		Weapon_Camera.fieldOfView = Sniper_Normal_FOV ;
	}

	void Sniper_Zoom_In () {
		IsZoomed = true ;
		Weapon_Camera.fieldOfView = Sniper_Zoom_FOV ;
	}

	void Weapon_Zoom_Normal () {
		Weapon_Camera.fieldOfView = Weapon_Normal_FOV ;
	}

	void Disable_Aim () {
		IsAiming = false ;
		Weapon_Camera.fieldOfView = Default_FOV ;
		Increase_Zoom.SetActive (false) ;
		Sniper_CrossHair.SetActive (false) ;
		Normal_CrossHair.SetActive (false) ;
		IsZoomed = false ;
	}

	void Enable_Aim () {
		// Without Has_Gun, aiming stays off and nothing on screen changes.
		if (Has_Gun){
			IsAiming = true ;
			if (IsSniper){
				Increase_Zoom.SetActive (true) ;
				Sniper_CrossHair.SetActive (true) ;
				Sniper_Zoom_Normal () ;
			}else{
				Normal_CrossHair.SetActive (true);
				Weapon_Zoom_Normal () ;
			}
		}
	}

	public void Swap_Aiming () {
		if (IsAiming){
			Disable_Aim () ;
		}else {
			Enable_Aim () ;
		}
	}

	/// <summary>
	/// Only swaps the field of view and IsZoomed; it does not check IsAiming.
	/// </summary>
	public void Swap_Sniper_Zoom () {
		if (IsZoomed){
			Sniper_Zoom_Normal () ;
		}else{
			Sniper_Zoom_In () ;
		}
	}


}
