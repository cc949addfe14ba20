/*
 * Holds a public string array, translationEng, set per instance.
 */
using UnityEngine;

public class TranslationDrpDown : MonoBehaviour
{
    public string[] translationEng;
}
