using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Countdown timer shown on this Text as whole seconds.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    Text text;
    public float score = 300;
    void Awake()
    {
        text = GetComponent<Text>();
    }
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // The cast truncates: 299.7 shows 299, and -0.9 still shows 0.
        score -= Time.deltaTime;
        text.text = "Time : " + (int)score;
    }
  
 
}
