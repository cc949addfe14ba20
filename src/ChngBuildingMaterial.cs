using UnityEngine;

/// <summary>
/// Blends the shared building material back and forth over time.
/// </summary>
public class ChngBuildingMaterial : MonoBehaviour
{
    public Material[] sharedMaterial;
    public Material material1, material2;
    public DayNightSystem dayNight;
    private bool night;
    private bool day;

    public float secondsInFullDay = 120f;
    public float timer = 1f;
    [HideInInspector]
    public float timeMultiplier = 1f;
    public float duration = 2;
    float r = 1;
    float g = 1;
    float b = 1;
    public Color myColor = new Color(1, 0, 0, 1);

    int dayN = 2;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // timer grows but isn't read here.
        timer += Time.deltaTime;
        // Ping-pongs 0→1→0 over 2×duration; with duration 2, time 2 gives 1, time 3 gives 0.5 and 0.5 gives 0.25.
        float lerp = Mathf.PingPong(Time.time, duration) / duration;

        // sharedMaterial changes the asset used by every renderer that shares it.
        gameObject.GetComponent<Renderer>().sharedMaterial.SetFloat("_BlendAlpha", lerp);
    }
}
