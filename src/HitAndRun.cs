/*
 * Holds one public bool, busted, and defines no methods.
 */
using UnityEngine;

public class HitAndRun : MonoBehaviour
{
    public bool busted;
}
