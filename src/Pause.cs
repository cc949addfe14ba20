/*
 * Swaps the in-race HUD for a pause menu and back, and sets the public paused flag; pausing here
 * changes only UI objects and that flag. Start hides the background, menu and resume buttons.
 * PauseGame hides the driving buttons and shows the menu set plus the settings panel. ResumeGame
 * reverses each of those changes, and ManuGame leaves for the menu scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public GameObject btnRepair;
    public GameObject btnReset;
    public GameObject btnCam;
    public GameObject btnPause;
    public GameObject btnTC;
    public GameObject btnABS;
    public GameObject btnESP;
    public GameObject bgPanel;
    public GameObject btnmanu;
    public GameObject btnResume;
    public GameObject btnCapture;
    public GameObject btnBrake;
    public GameObject panelSetting;
    public ControlSwitch control;
    public bool paused;
    int chkAdShow;
    // Use this for initialization
    void Start()
    {
        // panelSetting is not hidden here; PauseGame shows it and ResumeGame hides it.
        bgPanel.SetActive(false);
        btnmanu.SetActive(false);
        btnResume.SetActive(false);
    }

    public void PauseGame()
    {
        btnRepair.SetActive(false);
        btnReset.SetActive(false);
        btnCam.SetActive(false);
        btnPause.SetActive(false);
        btnCapture.SetActive(false);
        btnBrake.SetActive(false);
        btnTC.SetActive(false);
        btnABS.SetActive(false);
        btnESP.SetActive(false);
        bgPanel.SetActive(true);
        btnmanu.SetActive(true);
        btnResume.SetActive(true);
        panelSetting.SetActive(true);
        paused = true;
    }
    public void ResumeGame()
    {
       
        btnRepair.SetActive(true);
        btnReset.SetActive(true);
        btnCam.SetActive(true);
        btnPause.SetActive(true);
        btnTC.SetActive(true);
        btnABS.SetActive(true);
        btnESP.SetActive(true);
        btnCapture.SetActive(true);
        btnBrake.SetActive(true);
        bgPanel.SetActive(false);
        btnmanu.SetActive(false);
        btnResume.SetActive(false);
        panelSetting.SetActive(false);
        paused = false;
        // The control type is applied now and again 0.3 s later. Invoke finds CtrlType by its
        // string name, so renaming that method silently stops the second call.
        control.ControlType();
        Invoke("CtrlType", 0.3f);
    }
    public void CtrlType()
    {
        control.ControlType();
    }
    public void ManuGame()
    {
        PlayerPrefs.SetInt("BackBtn", 2);
        Application.LoadLevel("Menu 1");
    }

}
