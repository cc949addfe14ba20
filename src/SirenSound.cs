using UnityEngine;

public class SirenSound : MonoBehaviour {
	public AudioSource audioSiren;

	// Use this for initialization
	void Start () {
		
	
		Debug.Log ("Siren Audio...:");
		// The siren takes SoundVol once at start; later slider changes do not reach it.
		audioSiren.volume = PlayerPrefs.GetFloat("SoundVol");
	}
	
	// Update is called once per frame
	void Update () {
			
	}
}
