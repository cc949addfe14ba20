using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class AndroidBackButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Unity reports the Android back key as KeyCode.Escape.
		if(CF2Input.GetKeyDown(KeyCode.Escape))
		{
		}
	}
}
