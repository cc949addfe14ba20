using ControlFreak2;
using UnityEngine;
 
namespace EVP {
	/// <summary>
	/// Serializable so wheel entries are edited and saved in the inspector; brake defaults on,
	/// drive and handbrake off.
	/// </summary>
	[System.Serializable]
	// CAR - WHEEL
	public class Wheel {
		public WheelCollider wheelCollider;				// The wheel collider object
		public Transform wheelTransform;				// The wheel mesh object
		public Transform caliperTransform;				// The caliper mesh object (it will rotate following steering angle y axis)

		// WHEEL TYPE
		public bool steer;								// Wheel that turn on steering
		public bool drive = false;
		public bool handbrake = false;
		public bool brake = true;
	}
}
