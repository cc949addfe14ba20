/*
 * Stores settings in PlayerPrefs: music and sound volume, control type, player name and language.
 * Start either restores the stored values into the UI or writes defaults, and in "CityScene" it
 * skips name and language in both cases. The three control buttons give one image its border
 * sprite and store an index: 0 steer, 1 slider, 2 tilt. A language change goes through a
 * confirmation panel. Confirming saves the dropdown value and reloads "Menu"; cancelling restores
 * the stored value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Setting : MonoBehaviour {
    public Slider sliderVolumeMusic, sliderVolumeSound;
    public Sprite sprSteer, sprSteerBorder, sprTilt, sprTiltBorder, sprSlider, sprSliderBorder;
    public Image imgSteer, imgTilt, imgSlider;
    public InputField inputName;
    public Dropdown drpLanguage;
    public Button btnYes, btnCancel;
    public MenuManager menuManager;
    private float volMusic, volSound;
    private bool isChanged;
    public GameObject goChangeLang;

	// Use this for initialization
	void Start () {
        // Every listed key must exist to restore. Controller itself is not tested, and when that
        // key is missing GetInt returns 0, which selects steering.
        if (PlayerPrefs.HasKey("MusicVol") && PlayerPrefs.HasKey("SoundVol") && PlayerPrefs.HasKey("control") && PlayerPrefs.HasKey("uname") && PlayerPrefs.HasKey("Language") && PlayerPrefs.HasKey("control"))
        {
            volMusic = PlayerPrefs.GetFloat("MusicVol");
            volSound = PlayerPrefs.GetFloat("SoundVol");
            sliderVolumeMusic.value = volMusic;
            sliderVolumeSound.value = volSound;

            
            if (SceneManager.GetActiveScene().name != "CityScene")
            {
                inputName.text = PlayerPrefs.GetString("uname");
                drpLanguage.value = PlayerPrefs.GetInt("Language");
            }
            if (PlayerPrefs.GetInt("Controller") == 0)
                typeSteer();
            else if (PlayerPrefs.GetInt("Controller") == 1)
                typeSlider();
            else if (PlayerPrefs.GetInt("Controller") == 2)
                typeTilt();
        }
        else
        {
            // These defaults apply to first runs or any run where a listed key is missing; both
            // sliders start at 0.5.
            PlayerPrefs.SetFloat("MusicVol", 0.5f);
            PlayerPrefs.SetFloat("SoundVol", 0.5f);
            sliderVolumeMusic.value = 0.5f;
            sliderVolumeSound.value = 0.5f;
            PlayerPrefs.SetString("control", "slider");
           
            if (SceneManager.GetActiveScene().name != "CityScene")
            {
                saveName();
                PlayerPrefs.SetInt("Language", 0);
            }
        }
    }

   /// <summary>
   /// AudioListener.volume is global, so the music slider sets the overall volume.
   /// </summary>
   public void musicSave()
    {
        PlayerPrefs.SetFloat("MusicVol", sliderVolumeMusic.value);
        sliderVolumeMusic.value = PlayerPrefs.GetFloat("MusicVol");
        AudioListener.volume = PlayerPrefs.GetFloat("MusicVol");
    }
    /// <summary>
    /// Here too the global volume comes from the stored MusicVol, so this slider only changes the
    /// saved SoundVol value.
    /// </summary>
    public void soundSave()
    {
        PlayerPrefs.SetFloat("SoundVol", sliderVolumeSound.value);
        sliderVolumeSound.value = PlayerPrefs.GetFloat("SoundVol");
        AudioListener.volume = PlayerPrefs.GetFloat("MusicVol");
    }

    public void typeSteer()
    {
        imgSteer.sprite = sprSteerBorder;
        imgTilt.sprite = sprTilt;
        imgSlider.sprite = sprSlider;
        PlayerPrefs.SetInt("Controller", 0);
    }
    public void typeTilt()
    {
        imgTilt.sprite = sprTiltBorder;
        imgSteer.sprite = sprSteer;
        imgSlider.sprite = sprSlider;
        PlayerPrefs.SetInt("Controller", 2);
    }
    public void typeSlider()
    {
        imgSlider.sprite = sprSliderBorder;
        imgSteer.sprite = sprSteer;
        imgTilt.sprite = sprTilt;
        PlayerPrefs.SetInt("Controller", 1);
    }
    public void saveName()
    {
        PlayerPrefs.SetString("uname", inputName.text.ToString());
    }

    /// <summary>
    /// When the stored language is 0, the panel opens on the first call. For any other stored
    /// language, the first call only sets isChanged and the panel opens from the second call on.
    /// </summary>
    public void changeLang()
    {
        if (PlayerPrefs.GetInt("Language") == 0)
         { 
           isChanged = true;
         }

        if (isChanged)
         {
            goChangeLang.SetActive(true);
            menuManager.quit = 9;
         }
        else
        {
            isChanged = true;
        }
    }
    /// <summary>
    /// Reloading "Menu" restarts its scripts, such as TipsMP, which reads Language in Start.
    /// </summary>
    public void changeLangConfirm()
    {
        PlayerPrefs.SetInt("Language", drpLanguage.value);
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Reverts the dropdown to the saved language so an unconfirmed choice is not left showing.
    /// </summary>
    public void cancelLang() 
    {
        drpLanguage.value = PlayerPrefs.GetInt("Language");
        goChangeLang.SetActive(false);
        menuManager.quit = 3;
    }

    public void privacyUrl()
    {
        Application.OpenURL("https://privacy.example/privacy-policy-car-simulator");
    }
    public void appLinkRacingCombat()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racingcombat&hl=en");
    }
    public void appLinkWanted()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carsimulatormw");
    }
    public void appLinkSUV()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.suvsimulator4x4");
    }
    public void appLinkCarSimulator()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carsimulator3d");
    }
}
