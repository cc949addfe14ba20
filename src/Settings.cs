/*
 * Drives the settings screen. Start loads the saved music and sound volumes and the control type,
 * or writes defaults when any listed key is missing. The slider callbacks save the volumes, and
 * the three type methods move a highlight sprite and store Controller. The remaining methods load
 * a scene or open external pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Xml.Serialization;

public class Settings : MonoBehaviour {
    public Slider sliderVolumeMusic; 
    public Slider sliderVolumeSound;
    public Sprite sprSteer, sprSteerBorder;
    public Sprite sprTilt, sprTiltBorder;
    public Sprite sprSlider, sprSliderBorder;
    public Image imgSteer, imgTilt, imgSlider;
    float volMusic;
    float volSound;
    bool isChanged;
    // Use this for initialization
    void Start () {
        // Saved values are used only when every listed key exists; a single missing key sends
        // Start to the default branch.
        if (PlayerPrefs.HasKey("MusicVol")&& PlayerPrefs.HasKey("SoundVol")&& PlayerPrefs.HasKey("control")&& PlayerPrefs.HasKey("uname") && PlayerPrefs.HasKey("Language")&&PlayerPrefs.HasKey("control"))
        {
            volMusic = PlayerPrefs.GetFloat("MusicVol");
            volSound = PlayerPrefs.GetFloat("SoundVol");
            sliderVolumeMusic.value = volMusic;
            sliderVolumeSound.value = volSound;
            if(SceneManager.GetActiveScene().name != "_part2") { if (SceneManager.GetActiveScene().name != "_part3")
                {
                }
            }
            // "Controller" as the type buttons save it: 0 steer, 1 slider, 2 tilt.
            if(PlayerPrefs.GetInt("Controller")==0)
            {
                // Calling the type method both shows the highlight and writes the same Controller
                // value back.
                typeSteer();
            }else if (PlayerPrefs.GetInt("Controller") == 1)
            {
                typeSlider();
            }else if (PlayerPrefs.GetInt("Controller") == 2)
            {
                typeTilt();
            }

        }
        else
        {
            // On first run both volumes are saved as 0.5 and the sliders are set to match. The
            // control pref stores the string slider, which is separate from the int Controller.
            PlayerPrefs.SetFloat("MusicVol", 0.5f);
            PlayerPrefs.SetFloat("SoundVol", 0.5f);
            sliderVolumeMusic.value = 0.5f;
            sliderVolumeSound.value = 0.5f;
            PlayerPrefs.SetString("control","slider");
            // Outside the _part2 and _part3 scenes, the first run also calls saveName and sets
            // Language to 0.
            if (SceneManager.GetActiveScene().name != "_part2") { if (SceneManager.GetActiveScene().name != "_part3") {saveName(); PlayerPrefs.SetInt("Language", 0); } }
          
           
        }
    }
    public void musicSave()
    {
        // Reading the stored value back keeps the slider and the pref equal. AudioListener.volume
        // is global and keeps the music volume; the sounds read SoundVol themselves.
        PlayerPrefs.SetFloat("MusicVol", sliderVolumeMusic.value);
        sliderVolumeMusic.value = PlayerPrefs.GetFloat("MusicVol");
        AudioListener.volume = PlayerPrefs.GetFloat("MusicVol");
    }
    public void soundSave()
    {
        PlayerPrefs.SetFloat("SoundVol", sliderVolumeSound.value);
        sliderVolumeSound.value = PlayerPrefs.GetFloat("SoundVol");
        AudioListener.volume = PlayerPrefs.GetFloat("MusicVol");
    }
    /// <summary>
    /// One image shows its border sprite and the other two show their plain sprites, so only the
    /// chosen type looks selected; steer stores 0.
    /// </summary>
    public void typeSteer()
    {
        imgSteer.sprite = sprSteerBorder;
        imgTilt.sprite= sprTilt;
        imgSlider.sprite = sprSlider;
        PlayerPrefs.SetInt("Controller", 0);
    }
    public void typeTilt()
    {
        imgTilt.sprite= sprTiltBorder;
        imgSteer.sprite=sprSteer;
        imgSlider.sprite = sprSlider;
        PlayerPrefs.SetInt("Controller", 2);
    }
    public void typeSlider()
    {
        imgSlider.sprite = sprSliderBorder;
        imgSteer.sprite=sprSteer;
        imgTilt.sprite=sprTilt;
        PlayerPrefs.SetInt("Controller", 1);
    }
    public void saveName()
    {

    }
    /// <summary>
    /// After any call isChanged is true: it is set directly when Language is 0, and otherwise by
    /// the else branch.
    /// </summary>
    public void changeLang()
    {
        if(PlayerPrefs.GetInt("Language")==0)
        {
            isChanged = true;
        }
        if(isChanged)
        {
           
        }
        else
        {
            isChanged = true;
        }
    }
    public void changeLangConfirm()
    {
       
        SceneManager.LoadScene("Menu");
    }
    public void cancelLang()
    {
      
    }
    /// <summary>
    /// Opens the privacy policy page with the platform's URL handler.
    /// </summary>
    public void privacyUrl()
    {
        Application.OpenURL("https://sites.google.com/site/selrovia/privacy-policy-for-selrovia-published-applications-com-selrovia-carsimulator2018me");
    }
    /// <summary>
    /// Opens a store listing page; the next two methods do the same for other listings.
    /// </summary>
    public void appLinkRacingCombat()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.DraroVio.RacingCombat&hl=en");
    }
    public void appLinkWanted()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Selrovia.CarSimulatorMW");
        
    }
    public void appLinkSUV()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.Selrovia.SuvSimulator4X4");

    }
}
