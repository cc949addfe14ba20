/*
 * Runs a timed zone: entering shows the ScoreManager countdown, and leaving hides it and saves the
 * whole seconds left. Update turns every ten stars into one xP and shows the restart UI when the
 * countdown reaches zero.
 */
using UnityEngine;
public class TimerAcivate : MonoBehaviour
{
    public GameObject timerText;
    public GameObject scoreManager;
    public GameObject timeOutText;
    public GameObject restartBtn;
    public GameObject uiDisableBtn;
    public GameObject restartImage;
    ScoreManager scoreUpdate;
    float currentScore;
    int scoreToInt;
    int xP;
    int starCount;

    // Use this for initialization
    void Start()
    {
        scoreUpdate = scoreManager.GetComponent<ScoreManager>();
        // starHit is reset to 0 for this scene so Star counts from zero.
        PlayerPrefs.SetInt("starHit", 0);
    }

    // Update is called once per frame
    void Update()
    {
       
        currentScore = scoreUpdate.score;
        scoreToInt = (int)currentScore;
        starCount = PlayerPrefs.GetInt("starHit");
        if (starCount == 10)
        {
            xP = PlayerPrefs.GetInt("xP");
            PlayerPrefs.SetInt("xP", xP + 1);
            PlayerPrefs.SetInt("starHit", 0);
         }
        // The (int) cast truncates toward zero, so with a score of 0.9 the check is true and the
        // time-out UI appears while under one second is left.
        if (scoreToInt == 0)
        {
            restartImage.SetActive(true);
            uiDisableBtn.SetActive(true);
            timeOutText.SetActive(true);
            restartBtn.SetActive(true);
            timerText.SetActive(false);

        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "MainBody")
        {
            timerText.SetActive(true);
           
            


        }



    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "MainBody")
        {
            
            timerText.SetActive(false);
            PlayerPrefs.SetInt("currentscore", scoreToInt);
           


        }



    }
    public void Exit()
    {
        Application.LoadLevel("Scene4City");
    }

}
