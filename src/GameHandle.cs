using UnityEngine;

/// <summary>
/// A scene singleton holding the train exit image and the play area screen. The last instance to
/// run Awake wins.
/// </summary>
public class GameHandle : MonoBehaviour
{
    public static GameHandle Instance;

    public GameObject trainExitImg;
    public GameObject PlayareaScreenObj;

    void Awake()
    {
        Instance = this;
    }
}
