/*
 * Puts a pushable object back where it started. A hit from a myplayer- or traffic-tagged object
 * marks it collided if it has moved. A later exit of a TrafficCarCol trigger then restores the
 * saved start position and rotation.
 */
using UnityEngine;

public class RigidbodyObjResetPos : MonoBehaviour {

	private Vector3 originalPos;
	private Quaternion originalRot;
	private bool collided;

	void Start () {
		originalPos = this.gameObject.transform.position;
		originalRot = this.gameObject.transform.rotation;
	}

	void OnCollisionEnter (Collision col) {

		if (col.gameObject.tag == "myplayer" || col.gameObject.tag == "traffic") {

			if (originalPos != this.gameObject.transform.position) {
				collided = true;
			}
		}
	}

	void setToOriginalPos(){

		this.gameObject.transform.position = originalPos;
		this.gameObject.transform.rotation = originalRot;
	}

	void OnTriggerExit(Collider other){

		if (other.gameObject.name == "TrafficCarCol" && collided) {
			setToOriginalPos ();
			collided=false;
		}
	}
}
