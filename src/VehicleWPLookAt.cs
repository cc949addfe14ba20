using UnityEngine;

/// <summary>
/// Turns toward the waypoint and gives that yaw as steerAngleLookAt, limited to 35 degrees either
/// side: 0 to 35 to the right, 325 to 360 to the left.
/// </summary>
public class VehicleWPLookAt : MonoBehaviour
{
    public Transform waypoint;
    public float steerAngleLookAt;

    void Update()
    {
        if (waypoint == null)
            return;
        transform.LookAt(waypoint);
        float yaw = transform.localEulerAngles.y;
        if (yaw > 35f && yaw <= 180f)
            yaw = 35f;
        else if (yaw > 180f && yaw < 325f)
            yaw = 325f;
        steerAngleLookAt = yaw;
    }
}
