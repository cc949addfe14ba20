/*
 * Runs the city selection screen: a click that hits Btn_City1 or Btn_City2 saves the city as 1 or
 * 2 under the single or multi player key chosen by spORmp and opens the showroom, while start may
 * show a rating prompt.
 */
using UnityEngine;
using ControlFreak2;

public class Btn2Press3AMaps : MonoBehaviour {

	public AudioClip sound;

	private string rateText = "How about a rating on the Store, then?";
	private string rateUrl = "https://play.google.com/store/apps/details?id=com.examplestudio.carsim&hl=en";

	void Awake()
	{
		if (GetComponent<AudioSource> () == null) 
		{
			gameObject.AddComponent <AudioSource> ();
			GetComponent<AudioSource> ().clip = sound;
			GetComponent<AudioSource> ().Stop ();
		}
	}

	void Start ()
	{
		PlayerPrefs.SetInt ("playermode", 1);
		// A missing key reads 0, so citylover 0, 5 or 10 passes, but rated must already be 2, the
		// remind value.
		if (PlayerPrefs.GetInt ("citylover") % 5 == 0 && PlayerPrefs.GetInt ("rated") == 2)
		{
			AndroidDialog dialog = AndroidDialog.Create ("Car Simulator 3D", "Enjoying This Game?", "Yes!", "Not Really");
			dialog.ActionComplete += OnDialogClose;
		}
	}

	void Update () {

		Ray ray = Camera.main.ScreenPointToRay (CF2Input.mousePosition);
		RaycastHit hit;

		// Any hit within 100 units plays the click sound, even off the buttons; an spORmp other
		// than 1 or 2 loads nothing.
		if (CF2Input.GetMouseButtonDown(0) && (Physics.Raycast (ray, out hit, 100)))
		{
			GetComponent<AudioSource> ().PlayOneShot (sound);

			if(hit.transform.gameObject.name == "Btn_City1")
			{
				if(PlayerPrefs.GetInt ("spORmp") == 1)
				{
					PlayerPrefs.SetInt ("spcity", 1);
					Application.LoadLevel ("Scene3Showroom");
				}else if(PlayerPrefs.GetInt ("spORmp") == 2)
				{
					PlayerPrefs.SetInt ("mpcity", 1);
					Application.LoadLevel ("Scene3Showroom");
				}
			}
			else if(hit.transform.gameObject.name == "Btn_City2")
			{
				if(PlayerPrefs.GetInt ("spORmp") == 1)
				{
					PlayerPrefs.SetInt ("spcity", 2);
					Application.LoadLevel ("Scene3Showroom");
				}else if(PlayerPrefs.GetInt ("spORmp") == 2)
				{
					PlayerPrefs.SetInt ("mpcity", 2);
					Application.LoadLevel ("Scene3Showroom");
				}
			}
		}
	}

	/// <summary>
	/// Stores the rating answer: 1 rated, 2 remind later, 3 declined.
	/// </summary>
	private void onRatePopUpClose(AndroidDialogResult result)
	{
		switch (result)
		{
		case AndroidDialogResult.RATED:
			PlayerPrefs.SetInt ("rated", 1);
			break;
		case AndroidDialogResult.REMIND:
			PlayerPrefs.SetInt ("rated", 2);
			break;
		case AndroidDialogResult.DECLINED:
			PlayerPrefs.SetInt ("rated", 3);
			break;
		}
	}

	/// <summary>
	/// Yes opens the store rating pop-up, No counts as declined, and other results change nothing.
	/// </summary>
	private void OnDialogClose(AndroidDialogResult result)
	{
		switch (result)
		{
		case AndroidDialogResult.YES:
			AndroidRateUsPopUp rate = AndroidRateUsPopUp.Create ("Rate Us", rateText, rateUrl, "Ok, sure", "Later", "No, thanks");
			rate.ActionComplete += onRatePopUpClose;
			break;
		case AndroidDialogResult.NO:
			PlayerPrefs.SetInt ("rated", 3);
			break;
		}
	}
}
