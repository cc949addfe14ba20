/*
 * Three button handlers each open an external page once and record a PlayerPrefs flag, so a repeat
 * press only shows a dialog. The first press also schedules ProcessCredit ten seconds later, which
 * adds 2000 to the stored EarnedVDollar balance. Every message shares one dialog Text, which
 * closeText hides five seconds after the latest message.
 */
using UnityEngine;
using UnityEngine.UI;

public class FBTwitterGP : MonoBehaviour {
    public Text currentVDT;
    public Text dialog;
	
	public void FBLike ()
    {
        if (!PlayerPrefs.HasKey("fbpressed"))
        {
            Application.OpenURL("https://www.facebook.com/examplestudio/");
            // The flag is written at once, so a second press goes to the else branch even before
            // the delayed credit has arrived.
            PlayerPrefs.SetInt("fbpressed", 1);
            Invoke("ProcessCredit", 10f);
        }
        else
        {
            dialog.text ="You Have Already Liked Us";
            dialog.gameObject.SetActive(true);
            // Cancelling the pending hide before scheduling a new one gives each message its full
            // five seconds.
            CancelInvoke("closeText");
            Invoke("closeText", 5f);
        }
	}
	public void TwitterFollow ()
    {
        if (!PlayerPrefs.HasKey("twitterpressed"))
        {
            Application.OpenURL("https://twitter.com/examplestudio");
            PlayerPrefs.SetInt("twitterpressed", 1);
            Invoke("ProcessCredit", 10f);
        }
        else
        {
            dialog.text ="You Have Already Followed Us";
            dialog.gameObject.SetActive(true);
            CancelInvoke("closeText");
            Invoke("closeText", 5f);
        }
	}
	public void GPlus ()
    {
        if (!PlayerPrefs.HasKey("GPluspressed"))
        {
            Application.OpenURL("https://plus.google.com/000000000000000000000/posts");
            PlayerPrefs.SetInt("GPluspressed", 1);
            Invoke("ProcessCredit", 10f);
        }
        else
        {
            dialog.text ="You Have Already Followed Us";
            dialog.gameObject.SetActive(true);
            CancelInvoke("closeText");
            Invoke("closeText", 5f);
        }

	}
    /// <summary>
    /// The new balance is read back from PlayerPrefs for the label, so a stored 5000 is shown as
    /// 7000.
    /// </summary>
    void ProcessCredit()
    { 
        int presentVDT = PlayerPrefs.GetInt("EarnedVDollar");
        PlayerPrefs.SetInt("EarnedVDollar", presentVDT + 2000);
        currentVDT.text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
         dialog.text ="Congradulations 2000V$ accredited";
        dialog.gameObject.SetActive(true);
        CancelInvoke("closeText");
        Invoke("closeText", 5f);
    }
    void closeText()
    { dialog.gameObject.SetActive(false); }

}
