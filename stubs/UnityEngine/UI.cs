// Stand-in for Unity's UI (UnityEngine.UI) and Canvas: nothing is drawn; the widgets keep the values the
// scripts set and read (Image.fillAmount kept within 0..1, as Unity does).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) { listeners.Add(call); }
        public void Invoke(T value) { foreach (Action<T> a in listeners.ToArray()) a(value); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        float current;
        public float minValue, maxValue = 1f;
        public float value
        {
            get { return current; }
            // Setting value raises no event in this stub, unlike Unity's Slider, which raises
            // onValueChanged when the value changes.
            set { current = Mathf.Clamp(value, minValue, maxValue); }
        }
    }

    public class Toggle : Selectable
    {
        public bool isOn = true;
    }

    public class Dropdown : Selectable
    {
        int current;
        public Events.UnityEvent<int> onValueChanged = new Events.UnityEvent<int>();
        public int value { get { return current; } set { if (current == value) return; current = value; onValueChanged.Invoke(value); } }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}
