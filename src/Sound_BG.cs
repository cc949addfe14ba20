/*
 * Applies the saved music on/off state to one AudioSource at Start.
 */
using UnityEngine;

public class Sound_BG : MonoBehaviour
{
    int misc;
    public AudioSource audio;
    void Awake()
    {


    }
    // Use this for initialization
    void Start()
    {
        // MsicState 2 mutes and 1 unmutes. Any other value, including 0 when the key is missing,
        // leaves mute as set in the Inspector.
        misc = PlayerPrefs.GetInt("MsicState");


        if (misc == 2)
        {
            audio.mute = true;
            //music........................OFF

        }




        else if (misc == 1)
        {
            audio.mute = false;
            //music........................ON
        }


    }
}
