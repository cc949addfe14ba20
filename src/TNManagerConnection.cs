/*
 * Shows the local player's chosen car sprite and, while TNManager reports exactly one player,
 * reveals both car images, sends the car's index to other clients by RFC 1 (handled by
 * setPlayerCarImg), and schedules EnableMulti to swap to the race UI after three seconds.
 */
using UnityEngine.UI;
using UnityEngine;

[ExecuteInEditMode]
public class TNManagerConnection : TNBehaviour
{
	public Button btnQuickMatch;
	public Image imgPlayer1Car;
	public Image imgPlayer2Car;
	public Sprite[] sprCars;
	public Canvas canvas;
	public Canvas canvasRace;
	public GameObject multiRace;
	public GameObject uiLoading;

	string carName;
	Sprite sprCar;
	int index;

	void Start()
	{
		// Spaces are removed and the text lowercased so the saved name can equal a sprite's name;
		// indexes 0 to 9 of sprCars are read.
		carName = PlayerPrefs.GetString("SelectedCarName").Replace(" ", string.Empty).ToLower();

		for (int i = 0; i < 10; i++) {
			if(sprCars[i].name == carName)
			{
				index = i;
				imgPlayer1Car.GetComponent<Image>().sprite = sprCars[i];
			}
		}
	}

	void Update()
	{
		if (TNManager.players.Count < 1){
			uiLoading.SetActive(true);
		}else if ( TNManager.players.Count == 1)
		{
			uiLoading.SetActive(false);
			
			btnQuickMatch.gameObject.SetActive(false);
			imgPlayer1Car.gameObject.SetActive(true);
			// While the count stays at one, this send and the Invoke below repeat every frame.
			tno.Send(1, TNet.Target.Others, index);
			
			imgPlayer2Car.gameObject.SetActive(true);
			// Invoke EnableMulti function after 3 seconds.
			Invoke("EnableMulti", 3f);
		}else
		{
			return;
		}
	}

	void EnableMulti()
	{
		canvas.enabled = false;
		canvasRace.gameObject.SetActive(true);
		multiRace.SetActive(true);
	}

	void OnNetworkConnect(bool success, string message)
	{
		
	}
	// Method will be executed on RFC call for id 1
	[TNet.RFC(1)]
	void setPlayerCarImg(int imgIndex)
	{
		imgPlayer2Car.GetComponent<Image>().sprite = sprCars[imgIndex];
		
	}

	void OnNetworkLeaveChannel()
	{
	}
}
