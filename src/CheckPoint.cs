using UnityEngine;

/// <summary>
/// Chain of checkpoints: only one is active, and reaching it activates the next and resets the
/// timer.
/// </summary>
public class CheckPoint : MonoBehaviour
{
    public GameObject[] objCP;
    /// <summary>
    /// Static, so the index carries over between scene loads and instances.
    /// </summary>
    public static int currentCp = 0;
    public RectTransform rect;
    public static int CP_count;
    float dist;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Awake()
    {
        Instance = this;
    }
    // Update is called once per frame
    void Update()
    {
        // Measured every frame to the checkpoint after the active one, so the trigger can base the new
        // time on the last distance.
        dist = Vector3.Distance(EVP.VehicleCameraController.Instance.target.position,objCP[(currentCp + 1) % objCP.Length].transform.position);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "MainBody")
        {
            // Set to zero and then replaced below, so only the later value counts.
            CheckpointTimer.Instance.targetTime = 0;
            // New time is twice the distance to the next checkpoint; at 40 units, 80 seconds.
            float newTime = dist*2;
            objCP[currentCp].SetActive(false);
            Debug.Log("currentCp"+currentCp);
            CheckpointTimer.Instance.targetTime = newTime;
            // After the last checkpoint the chain wraps to index 0 with no punch animation.
            if (currentCp== objCP.Length-1)
            {
                currentCp = 0;
            }
            else
            {
                currentCp += 1;
                LeanTween.scale(rect, new Vector3(2f, 2f, 2f), 0.25f).setEase(LeanTweenType.punch);
            }
            objCP[currentCp].SetActive(true);
            CP_count += 1;
            // Stores the best count reached in "CpCount".
            if (CP_count > PlayerPrefs.GetInt("CpCount"))
            {
                PlayerPrefs.SetInt("CpCount", CP_count);

            }
        }
    }
    public static CheckPoint Instance = null;
}
