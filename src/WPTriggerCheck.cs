/*
 * Holds three public bools: bridgeStart, bridgeStop and bridgeEnd.
 */
using UnityEngine;

public class WPTriggerCheck : MonoBehaviour
{
    public bool bridgeStart, bridgeStop, bridgeEnd;
}
