/*
 * A spinning pickup worth 50 EarnedVDollar: when the player's MainBody enters its trigger, it adds
 * the money, plays particles and a sound, refreshes the CashManager display, and hides itself
 * until Invoke restores it.
 */
using UnityEngine;

public class Cash : MonoBehaviour
{
    public GameObject cashManager;
    CashManager vDollarUpdate;
    public GameObject particleManager;
    public GameObject soundManager;
    MeshRenderer cashRenderer; BoxCollider cashColloder;
    private void Start()
    {
        // Pickups under the trafficNew root look up the display object by scene path instead of
        // using the inspector reference.
        if (transform.root.name == "trafficNew")
        {
            cashManager = GameObject.Find("Canvas/TextV$");
        }
        vDollarUpdate = cashManager.GetComponent<CashManager>();
        cashRenderer = gameObject.GetComponent<MeshRenderer>();
        cashColloder = gameObject.GetComponent<BoxCollider>();
    }
    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, 100 * Time.deltaTime);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "MainBody" || other.gameObject.tag == "MainBody")
            {
            PlayerPrefs.SetInt("EarnedVDollar", PlayerPrefs.GetInt("EarnedVDollar") + 50);
            particleManager.GetComponent<ParticleSystem>().Play();
            soundManager.GetComponent<AudioSource>().Play();
            vDollarUpdate.cashUpdate();
            cashRenderer.enabled = false; cashColloder.enabled = false;
            // The hidden collider stops repeat pickups; cashSpawn runs after 100 scaled seconds.
            Invoke("cashSpawn", 100);
        }
    }
    public void cashSpawn()
    {
        cashRenderer.enabled = true;cashColloder.enabled = true;
    }
}
