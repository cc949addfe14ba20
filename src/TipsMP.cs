/*
 * Picks a tip array using the stored Language index 0 to 15 and shows a random tip. It then steps
 * through the following tips every four seconds and wraps to the first after the last. Language 14
 * text passes through ArabicFixer.Fix before display. NextTips cancels the pending timer and
 * advances at once.
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
using UnityEngine.SceneManagement;

public class TipsMP : MonoBehaviour {

	public int language;
	public Text tipsTxt;
	private int number;
	public string[] tips, tips0, tips1, tips2, tips3, tips4, tips5, tips6, tips7, tips8, tips9, tips10, tips11, tips12, tips13, tips14, tips15;

	// Use this for initialization
	void Start () {
		language = PlayerPrefs.GetInt("Language");
		if(language == 0)
		{
			tips = tips0;
		}
		else if(language == 1)
		{
			tips = tips1;
		}
		else if(language == 2)
		{
			tips = tips2;
		}
		else if(language == 3)
		{
			tips = tips3;
		}
		else if(language == 4)
		{
			tips = tips4;
		}
		else if(language == 5)
		{
			tips = tips5;
		}
		else if(language == 6)
		{
			tips = tips6;
		}
		else if(language == 7)
		{
			tips = tips7;
		}
		else if(language == 8)
		{
			tips = tips8;
		}
		else if(language == 9)
		{
			tips = tips9;
		}
		else if(language == 10)
		{
			tips = tips10;
		}
		else if(language == 11)
		{
			tips = tips11;
		}
		else if(language == 12)
		{
			tips = tips12;
		}
		else if(language == 13)
		{
			tips = tips13;
		}
		else if(language == 14)
		{
			tips = tips14;
		}
		else if(language == 15)
		{
			tips = tips15;
		}

		// The integer Random.Range excludes its upper bound, giving 0 to Length-1. For any
		// language outside 0 to 15, tips keeps its inspector value.
		number = Random.Range(0, tips.Length) ;
		tipsMethod ();
	}
	
	void tipsMethod () {
		// With three tips, index 2 shows the last tip and number becomes 3. The next call takes
		// the else branch, resets to 0 and retries after 0.1 seconds. An empty array stays in that
		// retry loop.
		if (number < tips.Length)
		{
			if(language == 14)
                tipsTxt.text = ArabicFixer.Fix(tips[number], true, false);
			else
				tipsTxt.text = tips[number];

			number++;
			Invoke("tipsMethod",4);
		}
		else{
			number=0;
			Invoke("tipsMethod",0.1f);
		}

	}

	public void NextTips()
	{
		CancelInvoke("tipsMethod");
		tipsMethod ();
	}
}
