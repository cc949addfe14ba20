using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml.Serialization;

public class AutoTranslation : MonoBehaviour {

	public bool isDebug = false;
	public bool isRunning = false;
	public bool translate = false;
	public string[] langCode;
	public int index = 0;
	public Translation trans;
	public Text txt;
	public string textValue;
	public string[] tipsText;
	public string[] tipsEng;

	private string translatedText = string.Empty;

	// Use this for initialization
	void Start () 
	{
		// Translates textValue into the language at langCode[index].
		StartCoroutine (Process(langCode[index], textValue));
	}
	
	// Update is called once per frame
	void Update () {
	}

	public IEnumerator Process(string targetLang, string sourceText)
	{
		string url = "https://translate.googleapis.com/translate_a/single?client=gtx&sl="
			+ "en" + "&tl=" + targetLang + "&dt=t&q=" + WWW.EscapeURL(sourceText);

		WWW www = new WWW(url);
		yield return www;
		print (www);
		if (www.isDone && string.IsNullOrEmpty(www.error))
		{
			SimpleJSON.JSONNode jsonn = SimpleJSON.JSONNode.Parse(www.text);
			Debug.Log("lng :-"+www);
			translatedText = jsonn[0][0][0];

			// Results are stored only in debug mode and only for the first sixteen slots.
			if (isDebug && index < 16) {
				trans.translation [index] = translatedText;
				// Advancing index and then re-running Start chains one request per language up to the
				// last code, and a failed request ends the chain.
				index++;
				translate=true;
                if (index < langCode.Length) Start();
			} 
		}
	}
}
