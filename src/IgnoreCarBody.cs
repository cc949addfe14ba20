/*
 * Turns trigger contacts into public flags for one car. The same component sits on objects named
 * FrontCollider and CarBody, and each check tests its own object's name. SimpleCarController reads
 * the flags in FixedUpdate and clears most of them after acting, so each contact acts as a
 * one-shot request.
 */
using UnityEngine;

public class IgnoreCarBody : MonoBehaviour {

	public bool frntCollidrTriggered, brakeTriggered, brakeExitTriggered, signal, isTruck,bridgeSpeedUp, bridgeSpeedDown, updateRb, bridgeSlopSlow;
	
	void Start () {
		
	}

	void OnTriggerEnter(Collider other){

		if (other.tag == "wp" && this.gameObject.name == "FrontCollider") {
			if (other.gameObject.GetComponent<WPTriggerCheck> ().bridgeStart) {
				bridgeSpeedUp = true;
				bridgeSpeedDown = false;
			} 

			if (other.gameObject.GetComponent<WPTriggerCheck> ().bridgeStop) {
				bridgeSpeedDown = true;
				bridgeSpeedUp = false;
			}

			// A bridgeEnd waypoint also requests the extra slope slowdown.
			if (other.gameObject.GetComponent<WPTriggerCheck> ().bridgeEnd) {
				bridgeSpeedDown = true;
				bridgeSpeedUp = false;
				bridgeSlopSlow = true;
			}
		} 
		
		// updateRb gates all driving in SimpleCarController, and clearing brakeStart re-arms its
		// start boost.
		if( other.gameObject.name == "TrafficCarCol" && this.gameObject.name == "FrontCollider"){
				this.transform.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
				updateRb = true;
				this.transform.parent.gameObject.GetComponent<SimpleCarController>().brakeStart = false;
		}

		if (other.gameObject.name == "RedLight" && this.gameObject.name == "FrontCollider") {
			frntCollidrTriggered = true;
			brakeTriggered = true;
		}

		// The body reaching the light cancels the stop request that the front collider raised.
		if (other.gameObject.name == "RedLight" && this.gameObject.name == "CarBody") {
			frntCollidrTriggered = false;
			brakeTriggered = false;
		}
	}

	void OnTriggerExit(Collider other){

		if (other.gameObject.name == "RedLight" && this.gameObject.name == "FrontCollider") {
			signal = true;
			frntCollidrTriggered = false;
			brakeExitTriggered = true;
		}

		// A child collider of another Rigidbody leaving releases the brakes, unless it is a front
		// collider or sits under myplayer.
		if (other.tag != "wp" && other.transform.parent != null && other.transform.parent.GetComponent<Rigidbody>() != null && other.name!="FrontCollider" && other.transform.parent.name!="myplayer") {
			brakeExitTriggered = true;
		}

		if( other.gameObject.name == "TrafficCarCol" && this.gameObject.name == "FrontCollider"){
			this.transform.parent.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			updateRb = false;
		}
	}
}
