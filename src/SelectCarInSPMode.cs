/*
 * Spawns the chosen player car in Awake. It finds the prefab named by the carChoice pref,
 * instantiates it at one of two spawn points, renames it, and switches its components on or off
 * for the mode.
 */
using UnityEngine;
using UnityEngine.Networking;

public class SelectCarInSPMode : MonoBehaviour
{
	public GameObject[] _cars;
	public GameObject carInUse;
    public GameObject spawnPoint;
    public GameObject spawnPointStuntPark;

    void Awake()
    {
        // With duplicate names the last match wins; with no match, carInUse keeps its Inspector
        // value.
        foreach (GameObject _car in _cars)
        {
            if (_car.name == PlayerPrefs.GetString("carChoice"))
            {
                carInUse = _car;
            }
        }
        GameObject SpawnedCar;
        if (PlayerPrefs.GetInt("StuntPark") == 2)
        {
            // StuntPark moves from 2 to 3, so the stunt spawn point is used once, and a later
            // Awake uses the normal point unless StuntPark is set to 2 again.
            PlayerPrefs.SetInt("StuntPark", 3);
            SpawnedCar = Instantiate(carInUse, spawnPointStuntPark.transform.position, spawnPointStuntPark.transform.rotation) as GameObject;
        }

        else
        {
            SpawnedCar = Instantiate(carInUse, spawnPoint.transform.position, spawnPoint.transform.rotation) as GameObject;
        }
        carInUse = SpawnedCar;
        carInUse.name = "myplayer";
        NetworkServer.SpawnObjects();
        if(PlayerPrefs.GetInt("cop")==1)
        {
            SpawnedCar.GetComponent<HitAndRun>().enabled = true;
           
        }
        SpawnedCar.GetComponent<Customizations>().enabled = true;
        SpawnedCar.GetComponent<DisableOpponent>().enabled = false;
        PlayerPrefs.SetInt("citylover", PlayerPrefs.GetInt("citylover") + 1);
    }
}
