/*
 * Drains a fuel gauge held as this Image's fill from 1 toward 0, saving it to PlayerPrefs
 * fuelAmount on each drain step. Update drains it unless CheckpointTimer reports a stop or a train
 * ride has IsmetroStart set; an empty fill opens the fuel screen and raises IsstopTimer.
 * Refuelling comes from a rewarded AppLovin or Unity Ads video, or from spending 700 of the saved
 * EarnedVDollar balance. An UnFuel value of 1 disables draining and resets the saved fuel to full
 * at start.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class VehicleFuelBar : MonoBehaviour
{

    Image verticle;
    /// <summary>
    /// Static handle to the latest instance, assigned in Awake.
    /// </summary>
    public static VehicleFuelBar Instance;

    CashManager vDollarUpdate;

    public GameObject FuelScreenOpen;
    public bool isHeli;
    public GameObject popRefuel;
    public bool IsstopTimer;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {

        verticle = GetComponent<Image>();
        // A missing key or UnFuel of 1 starts with a full tank; otherwise the saved level carries
        // over between sessions.
        if (PlayerPrefs.HasKey("fuelAmount") == false || PlayerPrefs.GetInt("UnFuel") == 1)
        {
            PlayerPrefs.SetFloat("fuelAmount", 1);
        }
        verticle.fillAmount = PlayerPrefs.GetFloat("fuelAmount");
    }

    void Update()
    {
        // The Image clamps fill to 0..1, so draining settles on exactly 0 and this equality holds;
        // the fuel screen is then reopened every frame until a refill.
        if (verticle.fillAmount == 0) {
            FuelScreenOpen.SetActive(true);
            IsstopTimer = true;
        }

        if (CheckpointTimer.Instance.IsStop || SiteSeenManager.IsmetroStart) { 

        
        }
        else
        {
            VerticleFuelBar();
        }
    }
    public void VerticleFuelBar()
    {


        if (PlayerPrefs.GetInt("UnFuel") != 1)
        {
            // At 1/180 per second a full tank empties after 180 seconds of unpaused play; e.g. at
            // 60 fps each frame removes about 0.0000926.
            verticle.fillAmount -= Time.deltaTime / 180f;
            PlayerPrefs.SetFloat("fuelAmount", verticle.fillAmount);
        }


    }

    public void HoldFuelbar()
    {

        if (PlayerPrefs.GetInt("UnFuel") != 1)
        {
            // With isHeli false a full tank lasts 420 seconds here; with it true, 180 seconds, the
            // same rate as VerticleFuelBar.
            if (!isHeli)
            {
                verticle.fillAmount -= Time.deltaTime / 420f;
                PlayerPrefs.SetFloat("fuelAmount", verticle.fillAmount);

            }
            else
            {

                verticle.fillAmount -= Time.deltaTime / 180f;
                PlayerPrefs.SetFloat("fuelAmount", verticle.fillAmount);
            }
        }

    }

    /// <summary>
    /// Sets bustedCall to 2 first, which onAppLovinEventReceived reads as a fuel reward. Ads show
    /// only for the Google store value: AppLovin first, then the Unity Ads rewardedVideo placement,
    /// else a message.
    /// </summary>
    public void ViewAd()
    {
        PlayerPrefs.SetInt("bustedCall", 2);
        if (PlayerPrefs.GetString("store") == "Google")
        {
            if (AppLovin.IsIncentInterstitialReady())
            {
                Invoke("wait_canvasfuel", 0.4f);
                AppLovin.ShowRewardedInterstitial();
                AppLovin.LoadRewardedInterstitial();
                // The reward handler is called directly right after showing, not from an ad
                // callback, and wait_canvasfuel runs 0.4 seconds later.
                onAppLovinEventReceived("REWARDAPPROVEDINFO");
            }
else if (Advertisement.IsReady ("rewardedVideo")) {

				ShowOptions opti = new ShowOptions () {	resultCallback = HandleShowResult	};
				Advertisement.Show ("rewardedVideo", opti);

            }
            else
                AndroidMessage.Create("Car Simulator 2018 Me", "No Ads available, Please check your internet connection or try later");
        }

    }
    void wait_canvasfuel()
    {
        popRefuel.SetActive(true);
        FuelScreenOpen.SetActive(false);
        // Assigning 100 still leaves a full fill, since the Image clamps it to 1; the value
        // reaches PlayerPrefs on the next drain step.
        verticle.fillAmount = 100;
        IsstopTimer = false;
    }



    void HandleShowResult(UnityEngine.Advertisements.ShowResult result)
    {

        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
                // A finished ad refills only in the _part2 scene; elsewhere it changes nothing,
                // and skipped or failed ads are only logged.
                if (Application.loadedLevelName == "_part2")
                {

                    FuelScreenOpen.SetActive(false);
                    PlayerPrefs.SetFloat("fuelAmount", 1);
                    verticle.fillAmount = 1;

                    IsstopTimer = false;
                }
                break;
            case UnityEngine.Advertisements.ShowResult.Skipped:

                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:

                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    void onAppLovinEventReceived(string ev)
    {
        // Trace: coming from ViewAd, bustedCall is 2; in _part2 or _part3 it just becomes 3, while
        // elsewhere it becomes 3, saved fuel is set to 1 and the refuel popup shows. Outside those
        // scenes any other bustedCall adds 700 to EarnedVDollar.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            if (Application.loadedLevelName == "_part2" || Application.loadedLevelName == "_part3")
            {

                if (PlayerPrefs.GetInt("bustedCall") == 1)
                {
                    PlayerPrefs.SetInt("bustedCall", 3);
                }
                else if (PlayerPrefs.GetInt("bustedCall") == 2)
                {
                    PlayerPrefs.SetInt("bustedCall", 3);
                }


            }
            else
            {
                if (PlayerPrefs.GetInt("bustedCall") == 2)
                {
                    PlayerPrefs.SetInt("bustedCall", 3);

                    PlayerPrefs.SetFloat("fuelAmount", 1);
                    popRefuel.SetActive(true);
                    FuelScreenOpen.SetActive(false);

                    print("Refuel Done");

                }
                else
                {
                    PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 700);
                    print("EarnedVDollar");
                }
            }


        }



    }





    public void Use700VDollar()
    {

        // Example: a balance of 1000 drops to 300 and the tank refills; below 700 nothing changes.
        if (PlayerPrefs.GetInt("EarnedVDollar") >= 700)
        {
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") - 700);
            verticle.fillAmount = 100;
            FuelScreenOpen.SetActive(false);
            IsstopTimer = false;
        }
        else
        {



        }

    }





    /// <summary>
    /// BuyScene, FreeVDScene and MainMenu each set BackBtn to 2 and load the Menu scene in the same
    /// way.
    /// </summary>
    public void BuyScene()
    {
        PlayerPrefs.SetInt("BackBtn", 2);
        Application.LoadLevel("Menu");

    }

    public void FreeVDScene()
    {
        PlayerPrefs.SetInt("BackBtn", 2);
        Application.LoadLevel("Menu");
    }


    public void MainMenu()
    {
        PlayerPrefs.SetInt("BackBtn", 2);
        Application.LoadLevel("Menu");
    }




}
