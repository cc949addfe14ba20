/*
 * Holds two public bools, turnLeft and turnRight; no methods.
 */
using UnityEngine;

public class WPTemp : MonoBehaviour
{
    public bool turnLeft, turnRight;
}
