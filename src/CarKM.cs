/*
 * Keeps a running distance total in the CarKM preference: each frame adds the straight-line move
 * since the last frame, divided by 1000, then remembers the new position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CarKM : MonoBehaviour
{
    public static float distanceTravelled;
    private Vector3 lastPosition;

    void Start()
    {
        lastPosition = transform.position;
    }
    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetFloat("CarKM", PlayerPrefs.GetFloat("CarKM") + Vector3.Distance(transform.position, lastPosition) / 1000);
        lastPosition = transform.position;
    }
    private void OnDisable()
    {

    }
}
