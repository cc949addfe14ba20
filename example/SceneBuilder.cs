// Plays the part of Unity's scene files, which are not written: makes GameObjects with the scripts and
// fills every scene setting a script leaves unset with a plain object, as an editor would link one.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class SceneBuilder
{
    static readonly List<GameObject> asleep = new List<GameObject>();

    /// <summary>A new GameObject with the component, under the parent if one is given. It stays inactive,
    /// as a scene being loaded does, until Wake: its settings are all in place before Awake runs.</summary>
    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        asleep.Add(go);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    /// <summary>Fills what every script in the scene leaves empty, then wakes the objects made by Add.</summary>
    public static void Wake()
    {
        foreach (GameObject go in Host.Objects)
            foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
                Fill(script);
        foreach (GameObject go in asleep) go.SetActive(true);
        asleep.Clear();
    }

    /// <summary>Fills each public field of the component that the scene leaves empty: a GameObject
    /// (a UI panel with an Image), a component on a GameObject of the field's name, an asset, or an
    /// empty array. The new objects hang under the component's own object.</summary>
    public static void Fill(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
            object value = f.GetValue(c);
            Type type = f.FieldType;
            if (value is Object o ? o != null : value != null) continue;
            if (type == typeof(GameObject)) f.SetValue(c, Panel(f.Name, c.transform));
            else if (typeof(Component).IsAssignableFrom(type)) f.SetValue(c, Link(type, f.Name, c.transform));
            else if (typeof(Object).IsAssignableFrom(type)) f.SetValue(c, New(type, f.Name));
            else if (type.IsArray) f.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
        }
    }

    public static GameObject Panel(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.AddComponent<Image>();
        return go;
    }

    static Component Link(Type type, string name, Transform parent)
    {
        GameObject go = type == typeof(Transform) || type == typeof(RectTransform) || typeof(Graphic).IsAssignableFrom(type) || typeof(Selectable).IsAssignableFrom(type)
            ? Panel(name, parent) : new GameObject(name);
        if (go.transform.parent == null) go.transform.SetParent(parent, false);
        return go.GetComponent(type) ?? go.AddComponent(type);
    }

    static Object New(Type type, string name)
    {
        Object o = (Object)Activator.CreateInstance(type);
        o.name = name;
        return o;
    }
}
