/*
 * Holds a public string array, translation, set per instance.
 */
using UnityEngine;

public class Translation : MonoBehaviour
{
    public string[] translation;
}
