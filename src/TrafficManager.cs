/*
 * Places five traffic cars once at Start, each prefab at the spawn point with the same number.
 */
using UnityEngine;
using UnityEngine.Networking;

public class TrafficManager : MonoBehaviour
{
    public GameObject carInUse1;
    public GameObject carInUse2;
    public GameObject carInUse3;
    public GameObject carInUse4;
    public GameObject carInUse5;

    public GameObject spawnPoint1;
    public GameObject spawnPoint2;
    public GameObject spawnPoint3;
    public GameObject spawnPoint4;
    public GameObject spawnPoint5;
    public GameObject spawnPoint6;

    GameObject trafficCar;
   
    void Start()
    {

        // Each step instantiates a prefab, overwrites its carInUse field with the new instance and
        // names it trafficCar1 to trafficCar5. After Start these fields point to scene cars, not
        // prefabs.
        trafficCar = Instantiate(carInUse1, spawnPoint1.transform.position, spawnPoint1.transform.rotation) as GameObject;
        carInUse1 = trafficCar;
        carInUse1.name = "trafficCar1";
        trafficCar = Instantiate(carInUse2, spawnPoint2.transform.position, spawnPoint2.transform.rotation) as GameObject;
        carInUse2 = trafficCar;
        carInUse2.name = "trafficCar2";
        trafficCar = Instantiate(carInUse3, spawnPoint3.transform.position, spawnPoint3.transform.rotation) as GameObject;
        carInUse3 = trafficCar;
        carInUse3.name = "trafficCar3";
        trafficCar = Instantiate(carInUse4, spawnPoint4.transform.position, spawnPoint4.transform.rotation) as GameObject;
        carInUse4 = trafficCar;
        carInUse4.name = "trafficCar4";
        // The fifth car takes the position and rotation of spawnPoint5, the last spawn point used.
        trafficCar = Instantiate(carInUse5, spawnPoint5.transform.position, spawnPoint5.transform.rotation) as GameObject;
        carInUse5 = trafficCar;
        carInUse5.name = "trafficCar5";

    }
  


}
