using UnityEngine;

/// <summary>
/// Logs any trigger entry; useful only for checking trigger setup.
/// </summary>
public class CollisionTemp : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("Collision OnTriggerEnter");
    }
}
