// Stand-in for the Control Freak 2 touch-input package: CF2Input passes each call on to
// UnityEngine.Input, which the host sets frame by frame. No touch controls are drawn here.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key) { return Input.GetKey(key); }
        public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
        public static bool GetMouseButtonDown(int button) { return Input.GetMouseButtonDown(button); }
        public static Vector3 mousePosition { get { return Input.mousePosition; } }
    }
}
