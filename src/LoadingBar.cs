/*
 * Holds one public integer, ad, and defines no methods.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour
{
    public int ad;
}
