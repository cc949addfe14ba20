// Stand-in for the Unity engine (UnityEngine.Object): Unity's null for destroyed objects, Instantiate
// with the copy's inner references pointed at the copies, Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Host.Destroy(obj); }
        /// <summary>
        /// The delay t is ignored, so the object goes at the end of this frame like the
        /// one-argument Destroy; Unity waits t seconds before destroying it.
        /// </summary>
        public static void Destroy(Object obj, float t) { Host.Destroy(obj); }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.AllObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) return t;
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Object copy = Clone(original, null);
            Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return (T)copy;
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate<Object>(original, position, rotation);
        }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        /// <summary>Copies the hierarchy with every component's fields, points references inside the copy at
        /// the copies, then wakes the copy.</summary>
        static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject || original is Component)
            {
                GameObject source = original as GameObject ?? ((Component)original).gameObject;
                Dictionary<Object, Object> map = new Dictionary<Object, Object>();
                GameObject copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (Object o in map.Values)
                    if (o is Component c && !(c is Transform)) Remap(c, map);
                copy.transform.localPosition = source.transform.position;
                copy.transform.localRotation = source.transform.rotation;
                if (parent != null) copy.transform.SetParent(parent, false);
                foreach (Object o in map.Values) if (o is GameObject g) Host.Register(g);
                copy.Activate();
                return map[original];
            }
            Object flat = original.ShallowCopy();
            flat.name = original.name + "(Clone)";
            return flat;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            Transform t = copy.transform, s = source.transform;
            t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
            if (s is RectTransform sr && t is RectTransform tr) tr.anchoredPosition = sr.anchoredPosition;
            map[s] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)c.ShallowCopy();
                cc.ResetEngineState();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in s.children)
                CopyTree(child.gameObject, map).transform.SetParent(t, false);
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                    else if (value is Array plain) f.SetValue(c, plain.Clone());
                    else if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        IList copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in list) copy.Add(Copy(e, map));
                        f.SetValue(c, copy);
                    }
                    else f.SetValue(c, Copy(value, map));
                }
        }

        /// <summary>A value as the copy holds it: an Object of the copy, or a copy of an instance of a
        /// [Serializable] class of the scripts with its references pointed at the copies, as Unity copies
        /// those by value.</summary>
        static object Copy(object e, Dictionary<Object, Object> map)
        {
            if (e is Object eo) return map.TryGetValue(eo, out Object m) ? m : e;
            Type type = e?.GetType();
            if (type == null || type.IsValueType || type.Assembly == typeof(object).Assembly || (type.Attributes & TypeAttributes.Serializable) == 0) return e;
            object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(e, null);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(copy, Copy(f.GetValue(copy), map));
            return copy;
        }
    }
}
