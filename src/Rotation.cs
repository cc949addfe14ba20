/*
 * Rotates the object each frame, scaled by time: rotSpeed degrees per second about Y, or, when
 * Temp is set, vecForTemp times rotSpeed as Euler degrees.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float rotSpeed;
    public bool Temp;
    public Vector3 vecForTemp;
    void Update()
    {
        if(Temp == false)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * rotSpeed);
        }
        else
        {
            transform.Rotate(vecForTemp * Time.deltaTime * rotSpeed);
        }
    }
}
