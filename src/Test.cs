using UnityEngine;

public class Test : MonoBehaviour {

	public float test;
	public string teststr="3.25";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void convert(){
		// Parsing follows the current culture's number format, so the result for "3.25" depends on
		// the device locale.
		float _float=float.Parse(teststr);
	test=_float;
	}
	void OnGUI(){
		if(GUI.Button(new Rect(10,70,50,30),"Click")){

			convert();
		}
	}
}
