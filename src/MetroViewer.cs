/*
 * Rotates the object as one finger drags, measuring from where the touch began.
 */
using UnityEngine;

public class MetroViewer : MonoBehaviour {

	Vector3 firstpoint;
	Vector3 secondpoint;

	float xAngle = 0.0f;
	float yAngle = 0.0f;
	float xAngTemp = 0.0f;
	float yAngTemp = 0.0f;

	void Start () {
		xAngle = 0.0f;
		yAngle = 0.0f;
		transform.rotation = Quaternion.Euler (yAngle, xAngle, 0);
	}
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				firstpoint = Input.GetTouch (0).position;
				xAngTemp = xAngle;
				yAngTemp = yAngle;
			}
			
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				secondpoint = Input.GetTouch (0).position;
				// A drag across the full screen width turns the object 180 degrees, and one across
				// the full height turns it 90. For example, 540 px on a 1080-px-wide screen adds
				// 90 degrees of yaw, and dragging up lowers the pitch angle.
				xAngle = xAngTemp + (secondpoint.x - firstpoint.x) * 180.0f / Screen.width;
				yAngle = yAngTemp - (secondpoint.y - firstpoint.y) * 90.0f / Screen.height;

				transform.rotation = Quaternion.Euler (yAngle, xAngle, 0.0f);
			}
		}
	}
}
