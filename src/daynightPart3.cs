/*
 * Holds two assignable scene objects behind a static Instance set in Awake.
 */
using UnityEngine;

public class daynightPart3 : MonoBehaviour {

    public static daynightPart3 Instance;

    public GameObject water;
    public GameObject lodcrightness;


    void Awake()
    {
        Instance = this;
    }
}
