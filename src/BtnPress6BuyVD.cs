using UnityEngine;
using ControlFreak2;

public class BtnPress6BuyVD : MonoBehaviour {

	public AudioClip sound;

	// Use this for initialization
	void Awake()
	{
		// Adds an AudioSource with the click sound only when the object lacks one.
		if (GetComponent<AudioSource> () == null) 
		{
			gameObject.AddComponent <AudioSource> ();
			GetComponent<AudioSource> ().clip = sound;
			GetComponent<AudioSource> ().Stop ();
		}
	}


	// Update is called once per frame
	void Update () {

		Ray ray = Camera.main.ScreenPointToRay (CF2Input.mousePosition);
		RaycastHit hit;

		//Detecting Mouse Clicks
		if (CF2Input.GetMouseButtonDown(0) &&  (Physics.Raycast (ray, out hit, 100)))
		{
		}
	}
}
