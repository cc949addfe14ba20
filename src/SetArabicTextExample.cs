using UnityEngine;
using ArabicSupport;
 
/// <summary>
/// Demo that shows the raw string beside its fixed form so the difference is visible.
/// </summary>
public class SetArabicTextExample : MonoBehaviour {
 
	public string text;
 
	// Use this for initialization
	void Start () {
 
		// Passes false for both tashkeel and Hindu numerals, so the fixed line keeps neither.
		gameObject.GetComponent<GUIText>().text = "This sentence (wrong display):\n" +
												text + "\n\nWill appear correctly as:\n" +
												ArabicFixer.Fix(text,false,false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
