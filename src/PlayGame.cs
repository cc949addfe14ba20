/*
 * Update polls the four mode toggles every frame. It colours each toggle green when on and yellow
 * when off, and copies its state into a private flag. Drive reads those flags, so the saved modes
 * match the toggles as of the last frame. The first Drive press also writes MenuManager.quit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Two-step play button. The first press swaps it to "Drive". The second saves the modes, hides the mode
/// toggles and shows the loading canvas.
/// </summary>
public class PlayGame : MonoBehaviour
{
    public GameObject btnPlay;
    public MenuManager manager;
    public Text txtPlay;
    public Toggle toggleCop, toggleFree, toggleCheckpoint, toggleTraffic;
    public Image imgBackClose;
    public Sprite backSprite;
    public bool DriveOpen;
    public int closeBtn;
    bool cop, free, check, traffic;
    public int play;
    public GameObject LoadingCanvas;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The same colour-and-flag step repeats for each toggle, so the flags are never more than
        // one frame behind.
        if (toggleCop.isOn)
        {
            toggleCop.GetComponent<Image>().color = Color.green;
            cop = true;
        }
        else
        {
            toggleCop.GetComponent<Image>().color = Color.yellow;
            cop = false;
        }
        if (toggleFree.isOn)
        {
            toggleFree.GetComponent<Image>().color = Color.green;
            free = true;
        }
        else
        {
            toggleFree.GetComponent<Image>().color = Color.yellow;
            free = false;
        }
        if (toggleCheckpoint.isOn)
        {
            toggleCheckpoint.GetComponent<Image>().color = Color.green;
            check = true;
        }
        else
        {
            toggleCheckpoint.GetComponent<Image>().color = Color.yellow;
            check = false;
        }
        if (toggleTraffic.isOn)
        {
            toggleTraffic.GetComponent<Image>().color = Color.green;
            traffic = true;
        }
        else
        {
            toggleTraffic.GetComponent<Image>().color = Color.yellow;
            traffic = false;
        }
    }
    void changeToBack()
    {
        imgBackClose.sprite = backSprite;
    }
    void changeToDrive()
    {
        btnPlay.GetComponent<MoveUIAnimation>().MoveUIIn();
        txtPlay.text = "Drive";
    }
    public void Drive()
    {
        // play counts presses, and only counts 1 and 2 do anything, so a third or later press has
        // no effect.
        play = play + 1;
        if(play == 1)
        {
            // The button slides out now, and changeToDrive slides it back in at 0.5 seconds with
            // the new label. The back/close image spins for 0.5 seconds, and its sprite becomes
            // backSprite at 0.3 seconds.
            btnPlay.GetComponent<MoveUIAnimation>().MoveUIOut();
            Invoke("changeToDrive", 0.5f);
            LeanTween.rotateAround(imgBackClose.gameObject, Vector3.forward, 360, 0.5F);
            manager.GarageOpen = false;
            // With quit at 2, the next Escape runs MenuManager.GarageClose.
            manager.quit = 2;
            DriveOpen = true;
            closeBtn = 2;
            Invoke("changeToBack", 0.3f);
        }
        if (play == 2)
        {
            // Hiding the toggles stops the modes from changing once they are saved below.
            toggleCop.gameObject.SetActive(false);
            toggleFree.gameObject.SetActive(false);
            toggleCheckpoint.gameObject.SetActive(false);
            toggleTraffic.gameObject.SetActive(false);
            LoadingCanvas.SetActive(true);
            // Saved as the city reads them: cop 1 on / 2 off and mod 3 on / 2 off (as
            // MenuManager.citySelect writes them), checkPoint 1 on / 2 off.
            PlayerPrefs.SetInt("cop", cop ? 1 : 2);
            PlayerPrefs.SetInt("mod", traffic ? 3 : 2);
            PlayerPrefs.SetInt("checkPoint", check ? 1 : 2);
            Debug.Log("Cop: " + cop + " Free: " + free + " Check: " + check + " Traffic: " + traffic);
        }
    }
}
