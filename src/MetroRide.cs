/*
 * When an object named MainBody enters this trigger, the view switches from the main camera to the
 * train camera.
 */
using UnityEngine;

public class MetroRide : MonoBehaviour {

	public Camera mainCamera, trainCamera;

	void OnTriggerEnter(Collider other){

		if (other.gameObject.name == "MainBody") {
			trainCamera.gameObject.SetActive (true);
			mainCamera.gameObject.SetActive (false);
		}
	}
}
