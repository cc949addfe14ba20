using UnityEngine;

/// <summary>
/// On each car: records this car as the player's choice, the car SelectCarInSPMode spawns.
/// </summary>
public class Customizations : MonoBehaviour
{
    public void chkSelectingCar()
    {
        PlayerPrefs.SetString("carChoice", gameObject.name);
    }
}
