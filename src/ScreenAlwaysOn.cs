using UnityEngine;

public class ScreenAlwaysOn : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Keeps the device screen from sleeping from this point on.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	
	}
}
