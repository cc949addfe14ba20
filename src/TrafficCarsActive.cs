/*
 * Shows and hides the meshes of traffic cars as their MainBody-tagged collider crosses this
 * trigger. Entering enables the body renderer and, under the car's parent, the wheel meshes,
 * FrontLight and Shadow. A truck, marked by isTruck on its IgnoreCarBody, has six wheels named FL,
 * FR, RL1, RR1, RL2 and RR2 instead of four. Each wheel mesh is found by the path
 * WheelCollider/<name>/<name>. If an object is missing, Find returns null and the chained
 * GetComponent call throws.
 */
using UnityEngine;

public class TrafficCarsActive : MonoBehaviour {

	public MeshRenderer[] meshR;
	private bool trigger;
	private bool disableMesh = true;

	void Start () {
	
	}

	void OnTriggerEnter(Collider other){

		// The tested collider is the car body itself, and its parent is the car root that holds
		// the wheel, light and shadow objects.
		if (other.tag == "MainBody") {

			// Every MainBody collider needs an IgnoreCarBody component, because its isTruck field
			// picks the wheel layout; without one, this call throws.
			if (other.gameObject.GetComponent<IgnoreCarBody> ().isTruck == true) {
				other.gameObject.GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/FL/FL").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/FR/FR").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RL1/RL1").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RR1/RR1").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RL2/RL2").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RR2/RR2").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("FrontLight").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("Shadow").GetComponent<MeshRenderer> ().enabled = true;

			} else {
				other.gameObject.GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/FL/FL").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/FR/FR").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RL/RL").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RR/RR").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("FrontLight").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("Shadow").GetComponent<MeshRenderer> ().enabled = true;
			}
		}
	}

	void OnTriggerExit(Collider other){

		// On exit, a truck keeps every mesh enabled. A car hides its body and its four wheel
		// meshes but keeps FrontLight and Shadow visible.
		if (other.tag == "MainBody") {

			if (other.gameObject.GetComponent<IgnoreCarBody> ().isTruck == true) {
				other.gameObject.GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/FL/FL").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/FR/FR").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RL1/RL1").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RR1/RR1").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RL2/RL2").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("WheelCollider/RR2/RR2").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("FrontLight").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("Shadow").GetComponent<MeshRenderer> ().enabled = true;
			} else {

				disableMesh = true;
				other.gameObject.GetComponent<MeshRenderer> ().enabled = false;
				other.transform.parent.Find ("WheelCollider/FL/FL").GetComponent<MeshRenderer> ().enabled = false;
				other.transform.parent.Find ("WheelCollider/FR/FR").GetComponent<MeshRenderer> ().enabled = false;
				other.transform.parent.Find ("WheelCollider/RL/RL").GetComponent<MeshRenderer> ().enabled = false;
				other.transform.parent.Find ("WheelCollider/RR/RR").GetComponent<MeshRenderer> ().enabled = false;
				// FrontLight and Shadow are enabled on both enter and exit, so they stay visible
				// for every vehicle.
				other.transform.parent.Find ("FrontLight").GetComponent<MeshRenderer> ().enabled = true;
				other.transform.parent.Find ("Shadow").GetComponent<MeshRenderer> ().enabled = true;
			}
		}
	}
}
