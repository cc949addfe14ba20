using UnityEngine;

/// <summary>
/// Shows the driving control saved under "Controller" (0 steer, 1 slider, 2 tilt) and hides the
/// other two.
/// </summary>
public class ControlSwitch : MonoBehaviour
{
    public GameObject steerControl;
    public GameObject sliderControl;
    public GameObject tiltControl;

    public void ControlType()
    {
        int type = PlayerPrefs.GetInt("Controller");
        steerControl.SetActive(type == 0);
        sliderControl.SetActive(type == 1);
        tiltControl.SetActive(type == 2);
    }
}
