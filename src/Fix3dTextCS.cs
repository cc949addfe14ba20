using UnityEngine;
using ArabicSupport;
 
/// <summary>
/// Runs the text through ArabicFixer once at startup and writes the result into the sibling
/// TextMesh.
/// </summary>
public class Fix3dTextCS : MonoBehaviour {
 
	public string text;
	public bool tashkeel = true;
	public bool hinduNumbers = true;
 
	// Use this for initialization
	void Start () {
		// Runs once only, so later edits to text won't reach the TextMesh.
		gameObject.GetComponent<TextMesh>().text = ArabicFixer.Fix(text,tashkeel,hinduNumbers);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
