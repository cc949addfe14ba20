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
		// Parsed with the invariant culture, so "3.25" reads the same whatever the device locale.
		test=float.Parse(teststr, System.Globalization.CultureInfo.InvariantCulture);
	}
	void OnGUI(){
		if(GUI.Button(new Rect(10,70,50,30),"Click")){

			convert();
		}
	}
}
