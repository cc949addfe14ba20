/*
 * When MainBody enters the trigger, the button sinks 2 units and shows path2 for 15 seconds, then
 * rises and hides it; the pressed flag ignores new entries during that hold.
 */
using UnityEngine;
using System.Collections;

public class Btn2PressStunt : MonoBehaviour {

	public GameObject path2;
	private bool btn2Pressed;
	// Use this for initialization
	void Start () 
	{
		path2.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(btn2Pressed == false && other.gameObject.name == "MainBody")
		{
			gameObject.transform.Translate (0, -2, 0);
			path2.SetActive (true);
			btn2Pressed = true;
			StartCoroutine ("HoldPath1");
		}
	}

	IEnumerator HoldPath1()
	{
		yield return new WaitForSeconds (15);
		gameObject.transform.Translate (0, 2, 0);
		path2.SetActive (false);
		btn2Pressed = false;
	}
}
