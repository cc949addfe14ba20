using UnityEngine;

/// <summary>
/// Empty behaviour with no fields; attaching it has no effect.
/// </summary>
public class CHANGEMATERIALS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
