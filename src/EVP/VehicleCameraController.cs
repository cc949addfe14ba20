/*
 * Positions a camera around a player car by handing each frame to one of four camera-mode objects,
 * picked by the Mode enum. OnEnable links each mode to this controller, resolves the target and
 * its centre-of-mass offset, then enables and resets the current mode. LateUpdate re-resolves the
 * target when it changes, recomputes the offset, and cycles modes on a key press by disabling the
 * old mode and enabling and resetting the new one. It then updates the active mode. Start spawns
 * the car chosen in PlayerPrefs and adds to a stored distance total that Update shows in a text
 * field. Because Start runs after OnEnable, the spawned car is picked up by LateUpdate's
 * target-change check.
 */
using ControlFreak2;
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace EVP {
	public class VehicleCameraController : MonoBehaviour {
        /// <summary>
        /// Assigned in Awake, so it holds whichever controller awoke last.
        /// </summary>
        public static VehicleCameraController Instance;
        /// <summary>
        /// The order must match the m_cameraModes array built in OnEnable, because (int)mode is
        /// used as an index into it.
        /// </summary>
        public enum Mode { AttachTo, SmoothFollow, MouseOrbit, LookAt };

		public Transform target;
        public GameObject[] AllCar;

        public Mode mode = Mode.SmoothFollow;
		public bool followCenterOfMass = true;
        public Text KMtxt;

		[Space(5)]
		public bool cameraCollisions = true;
		/// <summary>
		/// -5 is ~4 in two's complement, so every layer bit is set except layer 2.
		/// </summary>
		public LayerMask collisionMask = -5;

		[Space(5)]
		public KeyCode changeCameraKey = KeyCode.C;

		// CAMERA SETTINGS ---------------------------------		

		[Space(5)]
		public CameraAttachTo attachTo = new CameraAttachTo();

		/// <summary>
		/// Keeps inspector values that were saved under the old field name.
		/// </summary>
		[FormerlySerializedAs("smoothFollowSettings")]
		public CameraSmoothFollow smoothFollow = new CameraSmoothFollow();

		/// <summary>
		/// Same as above for the old orbit settings name.
		/// </summary>
		[FormerlySerializedAs("orbitSettings")]
		public CameraMouseOrbit mouseOrbit = new CameraMouseOrbit();

		public CameraLookAt lookAt = new CameraLookAt();

		// INTERNAL VARIABLES --------------------------------

		CameraMode[] m_cameraModes = new CameraMode[0];

		/// <summary>
		/// Cached in OnEnable and passed to every mode call.
		/// </summary>
		Transform m_transform;
		/// <summary>
		/// Compared with mode in LateUpdate to detect a switch, so the old mode can be disabled
		/// before the new one is enabled.
		/// </summary>
		Mode m_prevMode;
		/// <summary>
		/// Compared with target in LateUpdate, so the target is only re-acquired when it changes.
		/// </summary>
		Transform m_prevTarget;
		Rigidbody m_targetRigidbody;
		/// <summary>
		/// Centre of mass in the rigidbody's local space, read once per target acquisition.
		/// </summary>
		Vector3 m_localTargetOffset;
		/// <summary>
		/// World-space version of m_localTargetOffset, recomputed each frame and passed to the
		/// modes.
		/// </summary>
		Vector3 m_targetOffset;

        private void Awake()
        {
            Instance = this;


           
        }

        /// <summary>
        /// The modes must be built and initialized before AdquireTarget, because that method calls
        /// SetViewConfig and ResetCamera on them. On the first enable, target may still be the
        /// inspector value, since Start has not yet spawned the car.
        /// </summary>
        void OnEnable () {
			m_transform = GetComponent<Transform>();
			// SETUP CAMERA MODES
			m_cameraModes = new CameraMode[] { attachTo, smoothFollow, mouseOrbit, lookAt };

			foreach (CameraMode cameraMode in m_cameraModes) {
				cameraMode.controller = this;
				cameraMode.Initialize (m_transform);
			}

			// AdquireTarget can replace target with the car's lookAtPoint. m_prevTarget is
			// therefore set afterwards, so the next LateUpdate does not see a change and acquire
			// again.
			AdquireTarget ();
			ComputeTargetOffset ();
			m_prevTarget = target;

			// Enable first, then Reset, the same order used for a mode switch in LateUpdate.
			m_cameraModes [(int)mode].OnEnable (m_transform, target, m_targetOffset);
			m_cameraModes [(int)mode].Reset (m_transform, target, m_targetOffset);
			m_prevMode = mode;
		}
        void Start()
        {
            // GetFloat returns 0 when the key is absent, so the first run stores just
            // CarKM.distanceTravelled.
            PlayerPrefs.SetFloat("CarKM", PlayerPrefs.GetFloat("CarKM") + CarKM.distanceTravelled);
            // Each branch for SelectedCar 0 to 14 clones AllCar at that index at this camera's
            // pose, then moves it to a spawn point. checkPoint 2 uses the second point and any
            // other value uses the first. A missing key reads as 0 and selects car 0. A value
            // outside 0 to 14 leaves target as set in the inspector. AllCar must have an entry at
            // the chosen index.
            if (PlayerPrefs.GetInt("SelectedCar") == 0)
            {
                // The cast is needed because this Instantiate overload returns Object.
                target =((GameObject) Instantiate(AllCar[0],transform.position,transform.rotation)).transform;
                if(PlayerPrefs.GetInt("checkPoint") == 2)
                {
                  target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
               }
                else
                {
                  target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                 }
              
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 1)
            {
                target = ((GameObject)Instantiate(AllCar[1], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 2)
            {
                target = ((GameObject)Instantiate(AllCar[2], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 3)
            {
                target = ((GameObject)Instantiate(AllCar[3], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 4)
            {
                target = ((GameObject)Instantiate(AllCar[4], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }


            else if (PlayerPrefs.GetInt("SelectedCar") == 5)
            {
                target = ((GameObject)Instantiate(AllCar[5], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }


            else if (PlayerPrefs.GetInt("SelectedCar") == 6)
            {
                target = ((GameObject)Instantiate(AllCar[6], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }


            else if (PlayerPrefs.GetInt("SelectedCar") == 7)
            {
                target = ((GameObject)Instantiate(AllCar[7], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 8)
            {
                target = ((GameObject)Instantiate(AllCar[8], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 9)
            {
                target = ((GameObject)Instantiate(AllCar[9], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 10)
            {
                target = ((GameObject)Instantiate(AllCar[10], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 11)
            {
                target = ((GameObject)Instantiate(AllCar[11], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 12)
            {
                target = ((GameObject)Instantiate(AllCar[12], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 13)
            {
                target = ((GameObject)Instantiate(AllCar[13], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }
            else if (PlayerPrefs.GetInt("SelectedCar") == 14)
            {
                target = ((GameObject)Instantiate(AllCar[14], transform.position, transform.rotation)).transform;
                if (PlayerPrefs.GetInt("checkPoint") == 2)
                {
                    target.transform.position = new Vector3(-72.8f, 0.484f, 687.99f);
                }
                else
                {
                    target.transform.position = new Vector3(28.9f, 0.484f, 16.43f);
                }
            }

            // The target, spawned or not, must carry a TrafficCarsActive component. "mod" equal to
            // 2 turns it off, and any other value turns it on.
            if (PlayerPrefs.GetInt("mod") == 2)
            {
                target.gameObject.GetComponent<TrafficCarsActive>().enabled = false;
            }
            else
            {
                target.gameObject.GetComponent<TrafficCarsActive>().enabled = true;
            }
        }
        void OnsetCar()
        {
            Debug.Log("carsetup");
            Debug.Log("target" + target);
            
        } 

		/// <summary>
		/// Only the current mode is disabled, using the offset computed on the last frame.
		/// </summary>
		void OnDisable () {
			m_cameraModes [(int)mode].OnDisable (m_transform, target, m_targetOffset);
		}

        void Update()
        {
            // F2 gives two decimal places, e.g. 3.5 shows as "3.50".
            KMtxt.text = PlayerPrefs.GetFloat("CarKM").ToString("F2");
        }

        /// <summary>
        /// Runs after all Update calls, so the car has already moved this frame when the camera
        /// follows it.
        /// </summary>
        void LateUpdate () {

			// ADQUIRE TARGET
			if (target != m_prevTarget) {
				AdquireTarget ();
				m_prevTarget = target;
			}

			// TARGET OFFSET
			ComputeTargetOffset ();

			// The key is read through ControlFreak2's CF2Input rather than UnityEngine.Input.
			if (CF2Input.GetKeyDown (changeCameraKey)) {
				// This only changes mode. The disable, enable and reset below happen in this same
				// frame.
				NextCameraMode ();
			}

			// The old mode is disabled before the new one is enabled and reset, all with this
			// frame's offset.
			if (mode != m_prevMode) {
				m_cameraModes [(int)m_prevMode].OnDisable (m_transform, target, m_targetOffset);
				m_cameraModes [(int)mode].OnEnable (m_transform, target, m_targetOffset);
				m_cameraModes [(int)mode].Reset (m_transform, target, m_targetOffset);
				m_prevMode = mode;
			}

			// UPDATE CAMERA
			m_cameraModes [(int)mode].Update (m_transform, target, m_targetOffset);
		}

		/// <summary>
		/// Cycles through the modes in enum order. For example, from LookAt (3), 3 + 1 = 4 is not
		/// below the array length of 4, so it wraps to AttachTo. It does nothing while the
		/// component is disabled.
		/// </summary>
		public void NextCameraMode () {
			if (!enabled) //do the change only if the camera controller is enabled
				return;
			mode = (Mode)((int)mode + 1);
			if ((int)mode >= m_cameraModes.Length) {
				mode = Mode.AttachTo;
			}
            Debug.Log("mode" + mode);

        }

		/// <summary>
		/// Skipped while disabled. AdquireTarget calls this on every acquisition.
		/// </summary>
		public void ResetCamera () {
			if (enabled) {	
				m_cameraModes [(int)mode].Reset (m_transform, target, m_targetOffset);
			}
		}

		/// <summary>
		/// Sends the config to all four modes, not just the active one, so a mode switched to later
		/// already has it.
		/// </summary>
		public void SetViewConfig (VehicleViewConfig viewConfig) {
			foreach (CameraMode cameraMode in m_cameraModes) {
				cameraMode.SetViewConfig (viewConfig);
			}
		}

		/// <summary>
		/// If the car has a view config with a lookAtPoint, target becomes that point, while the
		/// rigidbody lookup below is still made on the car.
		/// </summary>
		void AdquireTarget () {

			// Keeps the car's own transform, because target may be swapped for its lookAtPoint
			// below.
			Transform vehicle = target;
			if (target != null) {
				VehicleViewConfig viewConfig = target.GetComponent<VehicleViewConfig> ();
				if (viewConfig != null) {
					if (viewConfig.lookAtPoint != null) {
						target = viewConfig.lookAtPoint;
					}
					// Runs whenever the car has a view config, even one without a lookAtPoint.
					SetViewConfig (viewConfig);
				}
			}

			if (followCenterOfMass && (target != null)) {
				// With followCenterOfMass on, the car (not its look-at point) must have a Rigidbody,
				// since centerOfMass is read without a check.
				m_targetRigidbody = vehicle.GetComponent<Rigidbody> ();
				// Read from the car's rigidbody but turned into a world offset with target's
				// rotation, which may be the lookAtPoint.
				m_localTargetOffset = m_targetRigidbody.centerOfMass;
			} else {
				m_targetRigidbody = null;
			}

			// Lets the active mode reset for the newly acquired target.
			ResetCamera ();
		}

		void ComputeTargetOffset () {
			if (followCenterOfMass && (m_targetRigidbody != null)) {
				// TransformDirection applies only rotation, not position or scale. For example,
				// with target yawed 90° about Y, a local offset of (0, 0, 1) becomes (1, 0, 0) in
				// world space.
				m_targetOffset = target.TransformDirection (m_localTargetOffset);
			} else {
				// A zero offset, used when followCenterOfMass is off or no rigidbody was found,
				// makes the modes aim at the target's origin.
				m_targetOffset = Vector3.zero;
			}
		}

	}
}
