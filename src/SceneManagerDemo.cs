/*
 * Acts as a static singleton that additively loads the "Scene_mng" scene in Awake. It also lets
 * other code load or unload a scene by name, acting only when the scene's loaded state differs.
 * After a load, a coroutine waits 0.8 seconds and then restores audio volume and time scale, hides
 * the loading image and sets Isloaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.VR;
using UnityEngine.UI;


public class SceneManagerDemo : MonoBehaviour {
    public static SceneManagerDemo Instance { get; set; }
    private AsyncOperation ASY;
    public GameObject Loadingimg;
    public bool Isloaded;
    public Image LoadingRotImg;
    void Awake()
    {
        Instance = this;
        Load("Scene_mng");
    }

	// Update is called once per frame
	void Update () {
        // Scaling by deltaTime spins the loading icon at 100 degrees per second at any frame rate.
        LoadingRotImg.transform.Rotate(0f, 0f, 100 * Time.deltaTime, Space.Self);

	}

	void Start () {
        
        Loadingimg.SetActive(false);
	}

    public void Load(string scenename)
    {
        if (!SceneManager.GetSceneByName(scenename).isLoaded)
        {
             SceneManager.LoadScene(scenename, LoadSceneMode.Additive);
            StartCoroutine("wait_loading");
           
        }
    }
    public void Unload(string scenename)
    {
        if (SceneManager.GetSceneByName(scenename).isLoaded)
        {
            SceneManager.UnloadScene(scenename);
        }
    }
    IEnumerator wait_loading()
    {
        yield return new WaitForSeconds(0.8f);
        AudioListener.volume = 1;
        Loadingimg.SetActive(false);
        Time.timeScale = 1f;
        Isloaded = true;

    }

}
