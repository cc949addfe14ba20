/*
 * Handles an unlock popup. UnlockAllNow accepts any player ID exactly 21 characters long: it
 * stores AllUnlock as 2, adds 40000 to EarnedVDollar and shows a success panel. Any other length
 * shows the wrong-ID panel. The close methods each hide one panel. DownLoad opens a store page and
 * adds 2000 to the balance.
 */
using UnityEngine;
using UnityEngine.UI;




public class UnlockAllCar : MonoBehaviour
{

    public GameObject OpenCarUnlockUI, WrongIdGO, AllCarUnlock;
		
    public InputField PlayerId;

    public Text currentVDT;

    void Start()
    {
		
		
    }
	public void openOffer()
	{
		Application.OpenURL("https://www.studio-offers.example/");
		
	}
	

    public void UnlockAllNow()
    {
        // Only the length is tested; the characters themselves are not checked.
        if (PlayerId.text.Length == 21)
        {
            PlayerPrefs.SetInt("AllUnlock", 2);
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 40000);
            currentVDT.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
            AllCarUnlock.SetActive(true);
		}
		else
		{
			WrongIdGO.SetActive(true);
        }
            

    }

    public void ClosePopUnlockCar()
    {
		OpenCarUnlockUI.SetActive(false);

    }

    public void CloseWrongId()
    {
        WrongIdGO.SetActive(false);
    }

    public void CloseAllCarUnlock()
    { AllCarUnlock.SetActive(false); }

    /// <summary>
    /// No flag is stored, so each call adds another 2000.
    /// </summary>
    public void DownLoad()
	{
		
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racingcombat");
			PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 2000);
			
			
		
	}
}
