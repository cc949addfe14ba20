/*
 * Each physics step adds a steering input proportional to the signed yaw error toward heading;
 * e.g. 15° off with maxSteerAngle 30 adds 0.5.
 */
using UnityEngine;
using EVP;

public class FollowHeading : MonoBehaviour
{
    [Range(-180, 180)]
    public float heading;

    VehicleController m_vehicle;

    void OnEnable()
    {
        m_vehicle = GetComponent<VehicleController>();
    }

    void FixedUpdate()
    {
        float dAngle = Mathf.DeltaAngle(transform.eulerAngles.y, heading);
        float steer = Mathf.Clamp(dAngle / m_vehicle.maxSteerAngle, -1, 1);
        m_vehicle.steerInput += steer;
    }
}
