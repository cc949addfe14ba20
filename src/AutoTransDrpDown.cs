/*
 * When the first language code is English, requests translations of the first sixteen text values
 * at start and, in debug mode, stores each result in the translation holder's English list at the
 * slot it came from.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml.Serialization;

public class AutoTransDrpDown : MonoBehaviour {

	public bool isDebug = false;
	public bool isRunning = false;
	public bool translate = false;
	public string[] langCode;
	public int index = 0;
	public int indexTxt = 0;
	public TranslationDrpDown trans;
	public Dropdown drpDownLang;
	public string[] textValue;

	private string translatedText = string.Empty;

	// Use this for initialization
	void Start () 
	{
		if (langCode [index] == "en") 
		{
			// Needs at least sixteen entries in textValue; each coroutine keeps its own slot, so
			// replies may arrive in any order.
			for (int i = 0; i <16; i++) 
			{
				Debug.Log ("TextValue: "+i+" "+textValue[i]);
				StartCoroutine (Process("en", textValue[i], i));
				indexTxt++;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public IEnumerator Process(string targetLang, string sourceText, int slot)
	{
		string url = "https://translate.googleapis.com/translate_a/single?client=gtx&sl="
			+ "en" + "&tl=" + targetLang + "&dt=t&q=" + WWW.EscapeURL(sourceText);

		WWW www = new WWW(url);
		yield return www;

		if (www.isDone && string.IsNullOrEmpty(www.error))
		{
			SimpleJSON.JSONNode jsonn = SimpleJSON.JSONNode.Parse(www.text);
			// Takes the first string nested three arrays deep in the reply.
			translatedText = jsonn[0][0][0];

			if (isDebug && index < 16) {
				if (index == 0) {
					trans.translationEng[slot] = translatedText;
					print (translatedText);
				}
				translate=true;
			} 
		}
	}
}
