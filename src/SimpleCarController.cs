/*
 * Drives a waypoint-following traffic car through WheelColliders. FixedUpdate turns IgnoreCarBody
 * flags and waypoint steering into motor torque, a one-shot brake and a staged brake release, then
 * copies wheel poses to the visual wheels. Invoke-scheduled callbacks flip private flags that
 * later fixed steps act on. Collisions reverse the car until it stops or leaves the obstacle's
 * trigger.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AxleInfo {
    public WheelCollider leftWheel;
    public WheelCollider rightWheel;
    public bool motor; // is this wheel attached to motor?
    public bool steering; // does this wheel apply steer angle?
}

public class SimpleCarController : MonoBehaviour {
    public List<AxleInfo> axleInfos; // the information about each individual axle
    public VehicleWPLookAt wpLookAt;
    public float maxMotorTorque; // maximum torque the motor can apply to wheel
    public float maxSteeringAngle; // maximum steer angle the wheel can have
    public float minMotorTorque;
	private bool brake, brakeExit, signalTrigger,pickUpSpeed,normalSpeed, normalBrkExit;
	public bool reverse, brakeStart;

	public float motor, steering, speed;

	private float brakeTorq;
	private Rigidbody rb;
	public IgnoreCarBody ignoreBody;
	private bool pickUpBrake;
	public GameObject leftSideLight, rightSideLight, frontLight;
	public DayNightSystem dayNight;
	public WPTemp wpTmp;
	private int countBlink;

	void Start () {
		motor = 30f;
		rb = GetComponent <Rigidbody>();
	}

    // finds the corresponding visual wheel
    // correctly applies the transform
    public void ApplyLocalPositionToVisuals(WheelCollider collider)
    {
        if (collider.transform.childCount == 0)
        {
            return;
        }

        Transform visualWheel = collider.transform.GetChild(0);

        Vector3 position;
        Quaternion rotation;
        collider.GetWorldPose(out position, out rotation);

        visualWheel.transform.position = position;
        visualWheel.transform.rotation = rotation;
    }

	public void FixedUpdate () {
		if (dayNight.lightsOn == true) {
			frontLight.SetActive (true);
		}else{
			frontLight.SetActive (false);
		}
		// Nothing is driven until IgnoreCarBody reports that the car entered a TrafficCarCol zone.
		if (ignoreBody.updateRb == true) {

			// A start boost of 150 is followed 5 seconds later by a short brake. The 500 check
			// keeps the boost from overriding the bridge climb.
			if (brakeStart == false && motor != 500f) {

				motor = 150f;
				Invoke ("brakeOnStart", 5f);
				brakeStart = true;
			}

			// Rigidbody speed in m/s times 3.6 gives km/h, so 10 m/s reads as 36.
			speed = rb.velocity.magnitude * 3.6f;

			if (wpTmp.turnLeft == true) {
				SideLightLeftOn ();
				wpTmp.turnLeft = false;
			}

			if (wpTmp.turnRight == true) {
				
				SideLightRighttOn ();
				wpTmp.turnRight = false;
			}

			if (ignoreBody.bridgeSpeedUp == true) {

				// Only a car at the cruising value of 30 switches to the climb torque of 500,
				// after a one-shot brake of 30000.
				if (motor == 30f) {
					brakeTorq = 30000f;
					brake = true;
					motor = 500f;
					brakeExit = true;
				}
				ignoreBody.bridgeSpeedUp = false;
			}

			if (ignoreBody.bridgeSpeedDown == true) {

				// At the slope end, velocity is also cut to 55 percent, for example from 20 m/s to
				// 11. In every case, brakeToNormal runs 0.5 seconds later.
				if (ignoreBody.bridgeSlopSlow == true) {
					brakeTorq = 400000f;
					rb.velocity = new Vector3(rb.velocity.x*0.55f,rb.velocity.y*0.55f,rb.velocity.z*0.55f);
				} else {
					brakeTorq = 30000f;
				}

				brake = true;
				Invoke ("brakeToNormal", 0.5f);
				ignoreBody.bridgeSpeedDown = false;
			}

			// The flags are cleared right after, so each red-light entry brakes for one fixed step
			// and scales velocity once by 0.95, for example from 20 m/s to 19. Above 10 km/h the
			// brake torque is larger.
			if ( ignoreBody.brakeTriggered == true || ignoreBody.frntCollidrTriggered == true) {

				if (speed > 10f) {
					
					brakeTorq = 20000000f;
					rb.velocity = new Vector3(rb.velocity.x*0.95f,rb.velocity.y*0.95f,rb.velocity.z*0.95f);
					brake = true;

				} else {
					brakeTorq = 16000000f;
					rb.velocity = new Vector3(rb.velocity.x*0.95f,rb.velocity.y*0.95f,rb.velocity.z*0.95f);
					brake = true;
				}

				ignoreBody.brakeTriggered = false;
				ignoreBody.frntCollidrTriggered = false;
			}

			if (ignoreBody.brakeExitTriggered  == true) {

				brakeTorq = 0f;
				brakeExit = true;
				ignoreBody.brakeExitTriggered = false;
			}

			foreach (AxleInfo axleInfo in axleInfos) {
				if (axleInfo.steering) {
					if (reverse)
					{
						// This is the look-at angle negated; for example, 20 becomes -20, which
						// steers the other way while backing up.
						maxSteeringAngle = wpLookAt.steerAngleLookAt - wpLookAt.steerAngleLookAt * 2.0f;

						axleInfo.leftWheel.steerAngle = maxSteeringAngle;
						axleInfo.rightWheel.steerAngle = maxSteeringAngle;
						if (speed < 0.02f) {

							motor = maxMotorTorque;
							reverse = false;
						}
					}else
					{
						axleInfo.leftWheel.steerAngle = wpLookAt.steerAngleLookAt;
						axleInfo.rightWheel.steerAngle = wpLookAt.steerAngleLookAt;

					// The angles 35 and 325 mark a turn, where torque becomes 120 with the brakes
					// off. After the turn, brake torque grows by 50000 per step until NormalSpeed
					// fires 0.1 seconds later and the cruising torque of 30 returns.
					if ((wpLookAt.steerAngleLookAt == 35f) || (wpLookAt.steerAngleLookAt == 325f)) {
						motor = 120f;
						axleInfo.leftWheel.brakeTorque = 0f;
						axleInfo.rightWheel.brakeTorque = 0f;
					} else if (motor == 120f){

						axleInfo.leftWheel.brakeTorque += 50000f;
						axleInfo.rightWheel.brakeTorque += 50000f;
						Invoke ("NormalSpeed",0.1f);

							if (normalSpeed == true) {
								motor = 30f;
								axleInfo.leftWheel.brakeTorque = 0f;
								axleInfo.rightWheel.brakeTorque = 0f;
								normalSpeed = false;
								CancelInvoke ("NormalSpeed");
							}
						}
					}
				}
				
                    if (axleInfo.motor) {
						
						axleInfo.leftWheel.motorTorque = motor;
						axleInfo.rightWheel.motorTorque = motor;	

						// brake is cleared inside the loop, so only the first motor axle reached
						// receives this added torque.
						if (brake == true) {
							axleInfo.leftWheel.motorTorque = 0f;
							axleInfo.rightWheel.motorTorque = 0f;
							axleInfo.leftWheel.brakeTorque += brakeTorq;
							axleInfo.rightWheel.brakeTorque += brakeTorq;
							brake = false;

						}

						// Brake release sets the brake torque to brakeTorq outright and drives at
						// 120, or at 15 once brakeToNormal has run.
						if(brakeExit == true){

						axleInfo.leftWheel.brakeTorque = brakeTorq;
						axleInfo.rightWheel.brakeTorque = brakeTorq;
							if(normalBrkExit == false){
						axleInfo.leftWheel.motorTorque = 120f;
						axleInfo.rightWheel.motorTorque = 120f;
							}else{
								axleInfo.leftWheel.motorTorque = 15f;
								axleInfo.rightWheel.motorTorque = 15f;
							}
							// The release lasts 5 seconds after a red light and 2 seconds
							// otherwise, before SpeedBrake starts the settling brake.
							if (pickUpSpeed == false) {
								
								pickUpBrake = false;
								pickUpSpeed = true;
								

								
								if (ignoreBody.signal == true) {
									Invoke ("SpeedBrake", 5f);
									ignoreBody.signal = false;
								} else {
									Invoke ("SpeedBrake", 2f);
								}
							
							}

							// Settling adds 10000 of brake per step until NormalSpeed fires. It
							// then restores motor torque, releases the brakes and resets every
							// release flag.
							if (pickUpBrake == true) {
								axleInfo.leftWheel.brakeTorque += 10000f;
								axleInfo.rightWheel.brakeTorque += 10000f;
								Invoke ("NormalSpeed",0.1f);
								if(normalSpeed == true){
									axleInfo.leftWheel.motorTorque = motor;
									axleInfo.rightWheel.motorTorque = motor;
									axleInfo.leftWheel.brakeTorque = 0f;
									axleInfo.rightWheel.brakeTorque = 0f;
									pickUpBrake = false;
									pickUpSpeed = false;
									brakeExit = false;
									normalSpeed = false;
									normalBrkExit = false;
									CancelInvoke ("NormalSpeed");
								}
							}
						}
                    }
					
				ApplyLocalPositionToVisuals(axleInfo.leftWheel);
				ApplyLocalPositionToVisuals(axleInfo.rightWheel);
			}

		}
    }

	/// <summary>
	/// This start-up brake applies 100000 for one pass and is released 0.1 seconds later.
	/// </summary>
	void brakeOnStart(){

		brakeTorq = 100000f;
		brake = true;
		Invoke ("brakeToNormal", 0.1f);
	}

	void NormalSpeed(){
		normalSpeed = true;
	}

	/// <summary>
	/// Ends a timed brake with a release phase. After the slope end, the car creeps at a torque of
	/// 1 instead of cruising at 30.
	/// </summary>
	void brakeToNormal(){

		brakeTorq = 0f;
		normalBrkExit = true;
		brakeExit = true;

		if (ignoreBody.bridgeSlopSlow == true) {
			motor = 1f;
			ignoreBody.bridgeSlopSlow = false;
		} else {
			motor = 30f;
		}
	}

	void SpeedBrake(){
		pickUpBrake = true;
	}

	void SideLightRighttOn(){

		if(leftSideLight.activeSelf==true){
			leftSideLight.SetActive (false);
		}
		// countBlink is shared by both blinkers. On the 20th call the chain stops and the count
		// resets, which gives 19 on/off cycles of one second each.
		countBlink++;
		if (countBlink < 20) {
			rightSideLight.SetActive (true);
		Invoke ("SideLightRighttOff", 0.5f);
		} else 
		{
			countBlink = 0;
		}
	}

	void SideLightRighttOff(){
		rightSideLight.SetActive (false);
		Invoke ("SideLightRighttOn", 0.5f);
	}

	void SideLightLeftOn(){

		if(rightSideLight.activeSelf==true){
			rightSideLight.SetActive (false);
		}
		countBlink++;

		if (countBlink < 20) {
			leftSideLight.SetActive (true);
			Invoke ("SideLightLeftOff", 0.5f);
		} else
		{
			countBlink = 0;
		}
	}

	void SideLightLeftOff(){
		leftSideLight.SetActive (false);
		Invoke ("SideLightLeftOn", 0.5f);
	}

	void OnTriggerExit(Collider other){

		// && binds tighter than ||, so this passes in three cases: a collider with no Rigidbody
		// that is neither a waypoint nor TrafficCarCol, a non-waypoint child collider whose root
		// is not myplayer, or a traffic-tagged collider. Leaving any of these ends a reverse.
		if (other.gameObject.GetComponent<Rigidbody> () == null && other.tag != "wp" && other.gameObject.name != "TrafficCarCol" || (other.tag != "wp" && other.transform.parent != null && other.transform.root.name != "myplayer" || other.gameObject.tag=="traffic")) {

			if (reverse == true) {
				motor = maxMotorTorque;
				reverse = false;	
			}
		}
	}

	void OnCollisionEnter(Collision col){

		// Hitting a body with no Rigidbody, or a child of anything but myplayer, starts reversing
		// at minMotorTorque with the brakes released.
		if (col.gameObject.GetComponent<Rigidbody> () == null || (col.transform.parent != null && col.transform.parent.name!="myplayer")) {
				motor = minMotorTorque;
				brakeTorq= 0f;

				brakeExit = true;

				reverse = true;
		}
	}
}
