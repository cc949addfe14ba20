/*
 * Counts down the time left to reach the next checkpoint and shows it with the checkpoint count;
 * CheckPoint resets targetTime on each hit.
 */
using UnityEngine;
using UnityEngine.UI;
public class CheckpointTimer : MonoBehaviour
{
    public static CheckpointTimer Instance;
    public Text TimeTxt;
    public bool IsStop;

    public float targetTime = 10;

    public Text cpCountTXT;

    public GameObject timefinishScreen;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        timefinishScreen.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Counting pauses while the fuel bar's IsstopTimer flag is set.
        if (!VehicleFuelBar.Instance.IsstopTimer)
        {
            targetTime-=Time.deltaTime;
        }
        if (targetTime <= 0)
        {
            // At zero the game stops only when the checkPoint preference is 1; the labels stop
            // refreshing either way.
            if (PlayerPrefs.GetInt("checkPoint") == 1)
            {
                timerEnded();
            }
            
        }
        else
        {
            TimeTxt.text = targetTime.ToString("F2");
            cpCountTXT.text = CheckPoint.CP_count.ToString() ;
        }
        

    }
    void timerEnded()
    {
        IsStop = true;
        AudioListener.volume = 0;
        EVP.RigidbodyPause.Instance.pause = true;
        Time.timeScale = 0;
        timefinishScreen.SetActive(true);

    }
}
