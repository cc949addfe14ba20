/*
 * Shows the higher of the saved current and best scores and copies it to the PlayMaker global
 * scoreToSbmt, saving a new best only when beaten; for example current 120 and best 90 shows and
 * saves 120.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class BestScore : MonoBehaviour {

	private int currentScore;
	private int bestScore;
	private Text uiText;

	// Use this for initialization
	void Awake () 
	{
		currentScore = PlayerPrefs.GetInt ("currentscore");
		bestScore = PlayerPrefs.GetInt ("bestscore");
		uiText = GetComponent <Text> ();

		if(currentScore > bestScore)
		{
			uiText.text = "SCORE : " + currentScore;
			PlayerPrefs.SetInt("bestscore",currentScore);
			FsmVariables.GlobalVariables.GetFsmInt ("scoreToSbmt").Value = currentScore;
		}
		else
		{
			uiText.text = "SCORE : " + bestScore;
			FsmVariables.GlobalVariables.GetFsmInt ("scoreToSbmt").Value = bestScore;
		}
	}
	
	void Start () {
	
	}

	void Update () {
	
	}
}
