/*
 * Each frame, copies the lightsOn flag of the DayNightSystem object onto the light object's active
 * state; that object is found by name at start.
 */
using UnityEngine;

public class LightsOn : MonoBehaviour {

	public DayNightSystem dayNight;

	public GameObject light;

	void Start () {

		dayNight = GameObject.Find ("DayNightSystem").GetComponent<DayNightSystem> ();
	
	}

	void Update () {
		if (dayNight.lightsOn == true) {
			light.SetActive (true);
		} else {
			light.SetActive (false);
		}
	}
}
