/*
 * Holds a reference to a car's MeshRenderer, with no methods.
 */
using UnityEngine;

public class ColorPicker : MonoBehaviour
{
    public MeshRenderer car;
}
