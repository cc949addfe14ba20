using UnityEngine;
using ArabicSupport;
 
/// <summary>
/// Same as Fix3dTextCS but writes into a legacy GUIText component.
/// </summary>
public class FixGUITextCS : MonoBehaviour {
 
	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
 
	// Use this for initialization
	void Start () {
		// Requires a GUIText on this object; only the value of text at start is shown.
		gameObject.GetComponent<GUIText>().text = ArabicFixer.Fix(text,tashkeel,hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
