/*
 * Spins the object 2 degrees each frame about its local forward axis.
 */
using UnityEngine;

public class TireRotation : MonoBehaviour {

	void Start () {
		
	}
	
	
	void Update () {
        transform.Rotate(Vector3.forward * 2);

    }
}
