/*
 * Runs the main menu. Panels open and close through paired Init and Close methods, and each one
 * records the open screen in quit so that Update can route Escape back to the matching Close. The
 * menu also runs two rewards kept in PlayerPrefs. One is a two-hour timed reward: its end time is
 * stored as a minute of the day ("Hr") plus a day number ("Date"). The other is a race reward,
 * paid when the "raceReward" counter reaches 10. Both pay 700 into "EarnedVDollar", the balance
 * that fillFuel spends. citySelect saves the cop and traffic toggles before it loads a city scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;
using ControlFreak2;
using ArabicSupport;
using UnityEngine.Advertisements;

public class MenuManager : MonoBehaviour
{
    public Image carFuel;
	public GameObject ImgTopBand;
    public GameObject Menu;
    public GameObject Garage;
	public GameObject SplashImg;
    public GameObject BlockSetting;
	public GameObject BlockFree;
	public GameObject BlockLA;
	public GameObject BlockSimulator;
    public GameObject BlockMP;
    public GameObject BlockInApp;
    public GameObject stuntPark;
    public GameObject RaceTrophy;
    public float value1;
    /// <summary>
    /// Set to 1 when the garage back button should ask to quit, and to 2 when it should step back
    /// inside the garage through carSelection.carGarageBack. GarageInit and garageCloseBool switch
    /// it.
    /// </summary>
    private int closeBtn = 1;

	/// <summary>
	/// Seconds left on the timed reward. Update counts it down only while GotTime is true.
	/// </summary>
	float timeLeft;
	public Text txtTime;
	public GameObject timerObject, freeRewardObject;
	public GameObject[] effectObj;

	public Sprite backSprite, closeSprite;
	public Image imgBackClose;
	bool timeReward, GotTime;
	public GameObject txtOpenHrReward;
    public Button btnTimeReward;
    public Text VDTxt;
	public Image imgRaceReward;
    public Button btnRaceReward;
    public GameObject insuffDollar, areYouSure;
    public CarSelection carSelection;
    public GameObject selectUnlockCar;

	public GameObject popTimeReward;
	/// <summary>
	/// Uniform scale that timeRewardMethod tweens the reward popup to.
	/// </summary>
	public float valPopTimeScale;
    public Toggle CopMode;
    public Toggle TrafficMod;
    public GameObject loadingTxt;
    public GameObject PopFuelBar;
    public Button btnRefill;
    public LoadingBar loading;
    private Color colorAlpha;
    /// <summary>
    /// Code for the screen that is open, read by the Escape switch in Update: 1 main menu, 2
    /// garage, 3 settings, 4 LA block, 5 in-app, 6 free coins, 7 simulator, 8 multiplayer, 9 fuel
    /// popup, 10 stunt park. PlayGame also writes it.
    /// </summary>
    public int quit;
    public bool GarageOpen;
    private int userCount;
    void Start()
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A missing counter is stored as 0, so the race reward fill below starts empty.
        if (!PlayerPrefs.HasKey("raceReward"))
        {
            PlayerPrefs.SetInt("raceReward", 0);
        }
        // On the first launch the two-hour timer starts at once, and a notification is scheduled
        // 7200 seconds ahead. The same-day block below then runs too, because "TimeRewardStart"
        // and "Date" have just been set, and that block sets GotTime and timeLeft from "Hr".
        if (!PlayerPrefs.HasKey("TimeRewardStart"))
        { 
			btnTimeReward.interactable = false;
			timeReward = true;
            PlayerPrefs.SetInt("TimeRewardStart", 2);
			timeLeft = 7200;
			timerClock ();
			// End time as minutes since midnight plus 120. For example, at 14:30 it stores
			// 16*60+30 = 990.
			PlayerPrefs.SetInt("Hr", (System.DateTime.Now.Hour+2) * 60 + System.DateTime.Now.Minute);
			// Day number counted from DateTime.MinValue. Comparing it with today's number tells
			// whether the timer was started today.
			PlayerPrefs.SetInt("Date", (System.DateTime.Today - System.DateTime.MinValue).Days);
				AndroidNotificationBuilder builder = new AndroidNotificationBuilder  (SA.Common.Util.IdFactory.NextId, "Car Simulator", "Your Hourly Reward is Ready.", 7200);
            SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(builder);
            }
        // Remaining minutes are "Hr" minus the current minute of the day. For example, with Hr 990
        // and a launch at 15:00 (900), 90 minutes remain, so timeLeft becomes 5400 seconds. From
        // 16:30 on, the button is enabled and the clock animation is cancelled.
        if (PlayerPrefs.GetInt("TimeRewardStart") == 2 && PlayerPrefs.GetInt("Date") == (System.DateTime.Today - System.DateTime.MinValue).Days)
        {
                int time1 = System.DateTime.Now.Hour * 60 + System.DateTime.Now.Minute;
                int time2 = PlayerPrefs.GetInt("Hr") - time1;
                if (time2 > 0)
                {
                    timerClock();
                    btnTimeReward.interactable = false;
                    timeLeft = time2 * 60;
                    GotTime = true;
                }
                else
                {
                    btnTimeReward.interactable = true;
                    txtOpenHrReward.SetActive(true);
                    txtTime.gameObject.SetActive(false);
                    LeanTween.cancel(timerObject);
                }
        }
        else if (PlayerPrefs.GetInt("Date") != (System.DateTime.Today - System.DateTime.MinValue).Days)
        {
                // On any other day the reward is available at once, whatever "Hr" holds.
                btnTimeReward.interactable = true;
                txtOpenHrReward.SetActive(true);
                txtTime.gameObject.SetActive(false);
                LeanTween.cancel(timerObject);
        }
        // The counter runs from 0 to 10 and the fill is count/10, so 4 gives 0.4. The button is
        // enabled only at exactly 10, which also starts an endless punch-scale loop on the trophy
        // that raceReward cancels.
        imgRaceReward.fillAmount = PlayerPrefs.GetInt("raceReward") / 10f;
        if (PlayerPrefs.GetInt("raceReward") == 10)
        {
            btnRaceReward.interactable = true;
            LeanTween.scale(RaceTrophy, new Vector3(value1, value1, value1), 1F).setEase(LeanTweenType.punch).setLoopPingPong(-1);
        }
        else
        {
            btnRaceReward.interactable = false;
        }
			// Both calls start animations that repeat without end.
			effectMethod();
        shakeReward();
        // If either key is missing, both are stored as on (cop 1, mod 3) and the toggles keep
        // their scene state. Otherwise a stored 2 turns a toggle off, and any other value turns it
        // on.
        if (!PlayerPrefs.HasKey("cop") || !PlayerPrefs.HasKey("mod"))
            {
                PlayerPrefs.SetInt("cop", 1);
                PlayerPrefs.SetInt("mod", 3);
            }
        else
            {
                if (PlayerPrefs.GetInt("cop") == 2)
                { CopMode.isOn = false; }
                else
                { CopMode.isOn = true; }
                if (PlayerPrefs.GetInt("mod") == 2)
                { TrafficMod.isOn = false; }
                else
                { TrafficMod.isOn = true; }
            }
            // The interstitial is preloaded here so that ads() can show it later without waiting.
            AppLovin.InitializeSdk();
        if (!AppLovin.HasPreloadedInterstitial())
            AppLovin.PreloadInterstitial();
    }// Start

    /// <summary>
    /// Pays 700, resets the counter to 0 so Start disables the button next time, stops the trophy
    /// loop and drains the fill from 1 to 0 over 0.5 seconds.
    /// </summary>
    public void raceReward()
    {
        PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 700);
        VDTxt.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
        this.btnRaceReward.interactable = false;
        LeanTween.cancel(RaceTrophy);
        PlayerPrefs.SetInt("raceReward", 0);
        LeanTween.value(this.gameObject, 1, 0, 0.5F).setOnUpdate((float value) =>
        {
            imgRaceReward.fillAmount = value;
        });
    }
	/// <summary>
	/// Pays 700 and restarts the two-hour cycle in the same way as the first launch, replacing any
	/// pending notification with a new one.
	/// </summary>
	public void timeRewardMethod()
	{
        PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 700);
        VDTxt.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
        timeReward = true;
        PlayerPrefs.SetInt("TimeRewardStart", 2);
        timeLeft = 7200;
		timerClock ();
		PlayerPrefs.SetInt("Hr", (System.DateTime.Now.Hour+2) * 60 + System.DateTime.Now.Minute);
		PlayerPrefs.SetInt("Date", (System.DateTime.Today - System.DateTime.MinValue).Days);
		int time1 = System.DateTime.Now.Hour * 60 + System.DateTime.Now.Minute;
		// "Hr" was just written as now plus 120 minutes, so time2 normally comes out at 120. The
		// branch then runs and timeLeft becomes 7200 seconds.
		int time2 = PlayerPrefs.GetInt("Hr") - time1;
		if(time2 > 0)
		{
			SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications();
			AndroidNotificationBuilder builder = new AndroidNotificationBuilder  (SA.Common.Util.IdFactory.NextId, "Car Simulator", "Your Hourly Reward is Ready.", 7200);
			SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(builder);
			btnTimeReward.interactable = false;
			timeLeft = time2 * 60;
			GotTime = true;
		}
		txtTime.gameObject.SetActive(true);
		txtOpenHrReward.SetActive(false);
        popTimeReward.SetActive(true);
		// The popup scales up over 0.4 seconds, and SetAlphaPopTimeReward runs only once the scale
		// finishes.
		LeanTween.scale(popTimeReward, new Vector3(valPopTimeScale,valPopTimeScale,valPopTimeScale), 0.4F).setOnComplete(SetAlphaPopTimeReward).setEase(LeanTweenType.easeSpring);
	}
	/// <summary>
	/// Dims the popup image to alpha 0.4 and keeps its colour.
	/// </summary>
	void SetAlphaPopTimeReward()
	{
		Color alpha = popTimeReward.GetComponent<Image>().color;
		alpha.a = 0.4f;
		popTimeReward.GetComponent<Image>().color = alpha;
	}

    /// <summary>
    /// Copies XP, balance, fuel and player name from PlayerPrefs into the HUD. fillFuel invokes it
    /// 2 seconds later, after its 1-second fill tween has finished.
    /// </summary>
    public void xpCoinVD()
    {
        txtXp.text = PlayerPrefs.GetInt("xP").ToString();
        txtVD.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
        carFuel.fillAmount = PlayerPrefs.GetFloat("fuelAmount");
        txtPlayer.text = PlayerPrefs.GetString("uname");
    }

    /// <summary>
    /// Keeps quit at 9, so the next Escape hides the fuel popup and returns quit to 1.
    /// </summary>
    public void fuelBack()
    {
        quit = 9;
    }

    /// <summary>
    /// The refuel popup opens only when the gauge is not already exactly full.
    /// </summary>
    public void refuel()
    {
        if (carFuel.GetComponent<Image>().fillAmount != 1)
        {
            PopFuelBar.SetActive(true);
            quit = 9;
        }
    }

    /// <summary>
    /// Refuelling costs 700. For example, a balance of 1000 drops to 300. The gauge tweens from its
    /// current fill to 1 over 1 second, while the stored fuel is set to 1 immediately. A balance
    /// under 700 shows insuffDollar and changes nothing.
    /// </summary>
    public void fillFuel()
    {
        if (PlayerPrefs.GetInt("EarnedVDollar") >= 700)
        {
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") - 700);
            float lastS = carFuel.GetComponent<Image>().fillAmount;
            LeanTween.value(carFuel.gameObject, lastS, 1f, 1f).setOnUpdate((float val) =>
            {
                carFuel.GetComponent<Image>().fillAmount = val;
            });
            PlayerPrefs.SetFloat("fuelAmount", 1f);
            Invoke("xpCoinVD", 2f);
        }
        else
        {
            insuffDollar.SetActive(true);
        }
    }
    /// <summary>
    /// Turns each effect object 180 degrees about Y and then reschedules itself every 0.1 seconds.
    /// A single call from Start keeps it going, and each further call would add a second chain.
    /// </summary>
    void effectMethod()
    {
		for(int i =0; i<effectObj.Length; i++)
		{
            effectObj[i].transform.eulerAngles = new Vector3(0, effectObj[i].transform.eulerAngles.y + 180, 0);
		}
		Invoke("effectMethod",0.1f);
	}

	/// <summary>
	/// Turns the clock 90 degrees further about Z over 1 second, zeroes X and Y, and then calls
	/// itself again. The loop stops only through LeanTween.cancel(timerObject), which Start and
	/// Update call once the reward is ready.
	/// </summary>
	void timerClock()
	{
		LeanTween.rotateZ(timerObject, timerObject.transform.eulerAngles.z - 90f , 1F).setOnComplete(()=>
			{
				timerObject.transform.eulerAngles = new Vector3(0, 0, timerObject.transform.eulerAngles.z);
				timerClock();
			}).setEase(LeanTweenType.easeOutElastic);	
	}
    void shakeReward()
    {
        // Endless ping-pong shake towards -10 degrees about Z. The empty completion callback does
        // nothing.
        LeanTween.rotateZ(freeRewardObject, -10f, 0.3F).setOnComplete(()=>
        {

        }).setEase(LeanTweenType.easeShake).setLoopPingPong(-1);
    }
    // Update is called once per frame
    void Update()
	{
		// When the countdown reaches 0, the clock stops, the ready text shows and the button is
		// enabled. The return skips the rest of that frame, including the refill alpha and the
		// Escape check.
		if(GotTime)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0)
			{
				GotTime = false;
				LeanTween.cancel(timerObject);
				txtTime.gameObject.SetActive(false);
				txtOpenHrReward.SetActive(true);
				btnTimeReward.interactable = true;
				return;
			}
			else
			{	
            	// The cast applies before the division. For example, 5400.7 seconds becomes 5400,
            	// which gives 1 hour, 30 minutes and 0 seconds, shown as "1:30:00".
            	int hour = (int) timeLeft / 3600;
            	int minute = (int) timeLeft % 3600 / 60;
            	int second = (int) timeLeft % 3600 % 60;
				txtTime.text= string.Format("{0:0}:{1:00}:{2:00}", hour, minute, second);
			}
		}
        // Checked every frame: the refill button is half transparent while the gauge is exactly
        // full, and opaque otherwise.
        if (carFuel.GetComponent<Image>().fillAmount == 1)
        {
            colorAlpha = btnRefill.GetComponent<Image>().color;
            colorAlpha.a = 0.5f;
            btnRefill.GetComponent<Image>().color = colorAlpha;
        }
        else
        {
            colorAlpha = btnRefill.GetComponent<Image>().color;
            colorAlpha.a = 1f;
            btnRefill.GetComponent<Image>().color = colorAlpha;
        }
        if (CF2Input.GetKeyDown(KeyCode.Escape))
        {
            // Any code without a case, such as 0 before MenuInit runs, ignores Escape.
            switch (quit)
            {
                case 1:
                    areYouSure.SetActive(true);
                    break;
                case 2:
                    GarageClose();
                    break;
                case 3:
                    SettingClose();
                    break;
                case 4:
                    LAClose();
                    break;
                case 5:
                    InAppClose();
                    break;
                case 6:
                    FreeCoinClose();
                    break;
                case 7:
                    SimulatorClose();
                    break;
                case 8:
                    MPClose();
                    break;
                case 9:
                    PopFuelBar.SetActive(false);
                    quit = 1;
                    break;
                case 10:
                    StuntParkClose();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Leaves the splash screen. Setting quit to 1 makes Escape open the quit prompt.
    /// </summary>
    public void MenuInit()
    {
        SplashImg.SetActive(false);
        Menu.SetActive(true);
        ImgTopBand.SetActive(true);
        quit = 1;
    }
    /// <summary>
    /// Prefers an AppLovin interstitial that is already loaded and falls back to Unity Ads. If
    /// neither is ready, it only preloads one for next time.
    /// </summary>
    void ads()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            AppLovin.PreloadInterstitial();
        }
    }
    /// <summary>
    /// The back/close image spins 360 degrees over 0.5 seconds, and changeToBack swaps its sprite
    /// halfway through, at 0.25 seconds. The car details shown are those of the "SelectedCar"
    /// index.
    /// </summary>
    public void GarageInit()
    {
        closeBtn = 2;
        Menu.SetActive(false);
        ImgTopBand.SetActive(true);
        Garage.SetActive(true);
        LeanTween.rotateAround(imgBackClose.gameObject, Vector3.forward, 360, 0.5F);
        carSelection.carInfo(PlayerPrefs.GetInt("SelectedCar"));
        Invoke("changeToBack", 0.25F);
        quit = 2;
    }
    void GetSelectedCarInfo()
    {
        carSelection.carInfo(PlayerPrefs.GetInt("SelectedCar"));
    }
    void changeToBack()
    {
        imgBackClose.sprite = backSprite;
    }
    void changeToClose()
    {
        imgBackClose.sprite = closeSprite;
    }
    public void closeGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// quit is reset to 1 before branching. With closeBtn 1 this asks to quit the game; otherwise
    /// carSelection handles the step back.
    /// </summary>
    public void GarageClose()
    {
        quit = 1;
        if (closeBtn == 1)
        {
            areYouSure.SetActive(true);
        }
        else
        {
            carSelection.carGarageBack();
        }
    }
    /// <summary>
    /// Acts only when close is true. It undoes GarageInit: the sprite swaps back to close at 0.25
    /// seconds, and the selected car's object in carList is reactivated.
    /// </summary>
    public void garageCloseBool(bool close)
    {
        if (close)
        {
            closeBtn = 1;
            Menu.SetActive(true);
            ImgTopBand.SetActive(true);
            Garage.SetActive(false);
            LeanTween.rotateAround(imgBackClose.gameObject, Vector3.forward, 360, 0.5F);
            Invoke("changeToClose", 0.25F);
            carSelection.carList[PlayerPrefs.GetInt("SelectedCar")].SetActive(true);
            quit = 1;
        }
    }
    /// <summary>
    /// The Settings, FreeCoin, LA and Simulator pairs share one pattern. Init hides the menu and
    /// top band, shows its block and sets its quit code; Close reverses this and sets quit back to
    /// 1.
    /// </summary>
    public void SettingInit()
    {
        Menu.SetActive(false);
        ImgTopBand.SetActive(false);
        BlockSetting.SetActive(true);
        quit = 3;
    }
    public void SettingClose()
    {
        Menu.SetActive(true);
        ImgTopBand.SetActive(true);
        BlockSetting.SetActive(false);
        quit = 1;
    }
    public void FreeCoinInit()
    {
        Menu.SetActive(false);
        ImgTopBand.SetActive(false);
        BlockFree.SetActive(true);
        quit = 6;
    }
    public void FreeCoinClose()
    {
        Menu.SetActive(true);
        ImgTopBand.SetActive(true);
        BlockFree.SetActive(false);
        quit = 1;
    }
    public void LAInit()
    {
        Menu.SetActive(false);
        ImgTopBand.SetActive(false);
        BlockLA.SetActive(true);
        quit = 4;
    }
    public void LAClose()
    {
        Menu.SetActive(true);
        ImgTopBand.SetActive(true);
        BlockLA.SetActive(false);
        quit = 1;
    }
    public void SimulatorInit()
    {
        // An interstitial is shown only when "noAds" is absent, loading.ad is 0 and "ADShowRoom"
        // is 1. Setting "ADShowRoom" to 2 and loading.ad to 1 keeps it from showing again while
        // those values stay.
        if (PlayerPrefs.HasKey("noAds"))
        {

        }
        else
        {
            if (loading.ad == 0)
            {
                if (PlayerPrefs.GetInt("ADShowRoom") == 1)
                {
                    PlayerPrefs.SetInt("ADShowRoom", 2);
                    ads();
                    loading.ad = 1;
                }
            }
        }
        Menu.SetActive(false);
        ImgTopBand.SetActive(false);
        BlockSimulator.SetActive(true);
        userCount = userCount + 1;
        Analytics.CustomEvent("0simulator", new System.Collections.Generic.Dictionary<string, object> { { "count", 0 + "" } });
        quit = 7;
    }
    public void SimulatorClose()
    {
        Menu.SetActive(true);
        ImgTopBand.SetActive(true);
        BlockSimulator.SetActive(false);
        quit = 1;
    }
    /// <summary>
    /// LoadScene finishes on the next frame, so the analytics event and the quit assignment after
    /// it still run.
    /// </summary>
    public void MPInit()
    {
        
        SceneManager.LoadScene("MultiplayerScene");
        Analytics.CustomEvent("1multiplayer", new System.Collections.Generic.Dictionary<string, object> { { "count", 0 + "" } });
        quit = 8;
    }
    public void MPClose()
    {
        
        Menu.SetActive(true);
        ImgTopBand.SetActive(true);
        BlockMP.SetActive(false);
        quit = 1;
    }
    /// <summary>
    /// Unlike the other panels, this one opens over the menu without hiding it.
    /// </summary>
    public void InAppInit()
    {
        BlockInApp.SetActive(true);
        quit = 5;
    }
    public void InAppClose()
    {
        BlockInApp.SetActive(false);
        quit = 1;
    }
    /// <summary>
    /// If "purchsd" is not 1, the stunt park panel opens with quit 10. Otherwise it sets
    /// "StuntPark" to 2 and loads the first city. The analytics event is sent in both cases.
    /// </summary>
    public void StuntParkInit()
    {
        if (PlayerPrefs.GetInt("purchsd") != 1)
        {
            stuntPark.SetActive(true);
            quit = 10;
        }
        else
        {
            PlayerPrefs.SetInt("StuntPark", 2);
            SceneManager.LoadScene("Scene4City");
        }
            Analytics.CustomEvent("2stuntPark", new System.Collections.Generic.Dictionary<string, object> { { "count", 0 + "" } });
    }

    public void StuntParkClose()
    {
        stuntPark.SetActive(false);
        quit = 1;
    }
    /// <summary>
    /// Saves the toggles in the same encoding Start reads (cop 1 on / 2 off, mod 3 on / 2 off) and
    /// then loads city 1 or 2. Any other number only shows the loading text.
    /// </summary>
    public void citySelect(int cityNo)
    {
        loadingTxt.SetActive(true);
        if (CopMode.isOn)
            PlayerPrefs.SetInt("cop", 1);
        else
            PlayerPrefs.SetInt("cop", 2);
        if (TrafficMod.isOn)
            PlayerPrefs.SetInt("mod", 3);
        else
            PlayerPrefs.SetInt("mod", 2);

        if (cityNo == 1)
        {
            SceneManager.LoadScene("Scene4City");
        }
        else if (cityNo == 2)
        {
            SceneManager.LoadScene("Scene7City2");
        }
    }
    public GameObject loadingMPTxt;
    /// <summary>
    /// Loads one of two networked scenes. Any other number only shows the loading text.
    /// </summary>
    public void citySelectMP(int cityNo)
    {
        loadingMPTxt.SetActive(true);
        if (cityNo == 1)
        {
            SceneManager.LoadScene("networkedScene");
        }
        else if (cityNo == 2)
        {
            SceneManager.LoadScene("networkedScene2");
        }
    }
    public void showAchievementsUI()
    {
        // When not connected, a connection is started, and the achievements UI is requested
        // straight after without waiting for it.
        if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
            SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.connect();
        SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
    }
    public void SubmitScoreToGoogleLB()
    {
        // Submits the stored XP as the score and then opens the leaderboard UI.
        SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScoreById("YOUR_LEADERBOARD_ID", PlayerPrefs.GetInt("xP"), string.Empty);
        SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
    }
    public Text txtXp, txtVD, txtPlayer;
}
