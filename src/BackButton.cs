// This script is used to take out user from game if he enable back button.

using UnityEngine;
using ControlFreak2;

public class BackButton : MonoBehaviour {

	public Pause pause;
	public EntryPass gatePass;
	public HitAndRun hit;

	void Update () {
		if (CF2Input.GetKeyDown (KeyCode.Escape))
        {
			// Escape on the buy scene reloads the scene name saved under LoadedScene.
			if(Application.loadedLevelName == "Scene6BuyVD"){
				Application.LoadLevel (PlayerPrefs.GetString("LoadedScene"));
			}else if (Application.loadedLevelName == "Scene4City" || Application.loadedLevelName == "Scene7City2"){
				hit = GameObject.Find ("myplayer").GetComponent <HitAndRun>();
				// In the city scenes Escape does nothing while the player is busted.
				if(!hit.busted)
				{
					if(Application.loadedLevelName == "Scene4City")
					{
						// A visible pass button with premium 1 is hidden and premium reset to 0.
						if(gatePass.passUIBtn.activeSelf){
							if(gatePass.premium == 1){
								gatePass.passUIBtn.SetActive (false);
								gatePass.premium = 0;
							}
						}
					}
					// Resumes normal time and records GP 3 and BackBtn 2.
					Time.timeScale = 1;
					PlayerPrefs.SetInt("GP",3);
					PlayerPrefs.SetInt("BackBtn",2);
				}
			}
		}
	}
}
