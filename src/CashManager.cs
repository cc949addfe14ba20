using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the canvas's V$ label ("Canvas/TextV$"): shows the saved cash balance.
/// </summary>
public class CashManager : MonoBehaviour
{
    public void cashUpdate()
    {
        GetComponent<Text>().text = PlayerPrefs.GetInt("EarnedVDollar").ToString();
    }
}
