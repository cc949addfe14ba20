/*
 * When MainBody enters the trigger, the button sinks 2 units and shows path1 for 15 seconds, then
 * rises and hides it; the pressed flag ignores new entries during that hold.
 */
using UnityEngine;
using System.Collections;

public class Btn1PressStunt : MonoBehaviour {

	public GameObject path1;
	private bool btn1Pressed;
	// Use this for initialization
	void Start () {
		path1.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(btn1Pressed == false && other.gameObject.name == "MainBody")
		{
			gameObject.transform.Translate (0, -2, 0);
			path1.SetActive (true);
			btn1Pressed = true;
			StartCoroutine ("HoldPath1");
		}
	}

	IEnumerator HoldPath1()
	{
		yield return new WaitForSeconds (15);
		gameObject.transform.Translate (0, 2, 0);
		path1.SetActive (false);
		btn1Pressed = false;
	}
}
