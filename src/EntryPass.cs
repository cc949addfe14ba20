/*
 * Holds a pass button object and an integer, premium; no methods.
 */
using UnityEngine;

public class EntryPass : MonoBehaviour
{
    public GameObject passUIBtn;
    public int premium;
}
