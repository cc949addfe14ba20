/*
 * A collectible that counts itself in the starHit pref when the car body touches it.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    ScoreManager scoreUpdate;
    public GameObject particleManager;
    public GameObject soundManager;
    int xP;


   // Use this for initialization
    void Start()
    {
     

    }

    // Update is called once per frame
    void Update()
    {
     
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "MainBody")
        {

            PlayerPrefs.SetInt("starHit", PlayerPrefs.GetInt("starHit") + 1);
            // Destroy takes effect at the end of the frame, so the next lines still run. The
            // effects live on other objects and keep playing after the star is gone.
            Destroy(this.gameObject);
            particleManager.GetComponent<ParticleSystem>().Play();
            soundManager.GetComponent<AudioSource>().Play();


        }



    }
   

    
}
