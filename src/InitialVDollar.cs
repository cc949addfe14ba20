/*
 * On Start, logs an analytics event and then seeds PlayerPrefs with first-run values: a 5000
 * starting balance, progress counters, city and car unlock flags, and fuel. Most keys are written
 * only when absent, so existing progress survives each launch. GP, ADShowRoom and UnFuel are
 * overwritten every time. The menu and car selection are started only after every key has been
 * written.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class InitialVDollar : MonoBehaviour {
    public MenuManager menuManager;
    public CarSelection carSelection;


	// Use this for initialization
    void Start()
    {
		string event_name = "0Start";
		Dictionary<string, object> entity = new Dictionary<string,object>();
		entity.Add("pos", "0");
		
		Analytics.CustomEvent(event_name, entity);
		
        // Payout acts as the first-run marker, so the 5000 balance is granted only when that key
        // is missing and a later launch does not reset the balance.
        if (!PlayerPrefs.HasKey("Payout"))
        {
			
            PlayerPrefs.SetString("Payout", "true");
            PlayerPrefs.SetInt("EarnedVDollar", 5000);
           
        }
        if (!PlayerPrefs.HasKey("xP"))
        {
            PlayerPrefs.SetInt("xP", 0);
        }
        if (!PlayerPrefs.HasKey("cityUnlock"))
        {
            PlayerPrefs.SetInt("cityUnlock", 1);
        }
        if (!PlayerPrefs.HasKey("rated"))
        {
            PlayerPrefs.SetInt("rated", 2);
        }
		
		// These three writes are unconditional, so each launch resets these keys regardless of
		// earlier values.
		PlayerPrefs.SetInt("GP",2);
        PlayerPrefs.SetInt("ADShowRoom", 1);
        PlayerPrefs.SetInt("UnFuel", 0);
		
		 if (!PlayerPrefs.HasKey("winpp"))
        {
            PlayerPrefs.SetInt("winpp", 0);
        }
        if (!PlayerPrefs.HasKey("bustedpp"))
        {
            PlayerPrefs.SetInt("bustedpp", 0);
        }
        if (!PlayerPrefs.HasKey("carpp"))
        {
            PlayerPrefs.SetInt("carpp", 0);
        }
        if (!PlayerPrefs.HasKey("vdpp"))
        {
            PlayerPrefs.SetInt("vdpp", 0);
        }
        if (!PlayerPrefs.HasKey("sparkpp"))
        {
            PlayerPrefs.SetInt("sparkpp", 0);
        }
        if (!PlayerPrefs.HasKey("citylover"))
        {
            PlayerPrefs.SetInt("citylover", 0);
        }
        if (!PlayerPrefs.HasKey("mplover"))
        {
            PlayerPrefs.SetInt("mplover", 0);
        }
       

        // car0 starts at 1, while the other car and purchase keys start at 0.
        if (!PlayerPrefs.HasKey("car0"))
        {
            PlayerPrefs.SetInt("car0", 1);
        }
       
        if (!PlayerPrefs.HasKey("purchsdSirralog"))
        {
            PlayerPrefs.SetInt("purchsdSirralog", 0);
        }
      
        if (!PlayerPrefs.HasKey("car6"))
        {
            PlayerPrefs.SetInt("car6", 0);
        }
       
        if (!PlayerPrefs.HasKey("car7"))
        {
            PlayerPrefs.SetInt("car7", 0);
        }
        if (!PlayerPrefs.HasKey("purchsdCusata"))
        {
            PlayerPrefs.SetInt("purchsdCusata", 0);
        }
       
        if (!PlayerPrefs.HasKey("car11"))
        {
            PlayerPrefs.SetInt("car11", 0);
        }
      
        if (!PlayerPrefs.HasKey("purchsdNumati"))
        {
            PlayerPrefs.SetInt("purchsdNumati", 0);
        }
       
        if (!PlayerPrefs.HasKey("car8"))
        {
            PlayerPrefs.SetInt("car8", 0);
        }
        if (!PlayerPrefs.HasKey("car9"))
        {
            PlayerPrefs.SetInt("car9", 0);
        }
        if (!PlayerPrefs.HasKey("car10"))
        {
            PlayerPrefs.SetInt("car10", 0);
        }
       
       
        if (!PlayerPrefs.HasKey("purchsdZerra"))
        {
            PlayerPrefs.SetInt("purchsdZerra", 0);
        }

        // UnFuel was just set to 0 above, so the second condition is false here and fuel is reset
        // to 1 only when the fuelAmount key is absent.
        if (!PlayerPrefs.HasKey("fuelAmount") || PlayerPrefs.GetInt("UnFuel") == 1)
        {
            PlayerPrefs.SetFloat("fuelAmount", 1);
        }

        // These calls come last, after all defaults are in place.
        menuManager.xpCoinVD();
        carSelection.CarSelectionStart();
		}
}
