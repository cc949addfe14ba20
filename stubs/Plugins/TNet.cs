// Stand-in for the TNet networking package, a plain stand-in with no network: TNManager.players is a
// list the host fills, and Send delivers a remote call inside this process, to the methods marked
// [RFC(id)] on the GameObjects whose TNObject has the same id. The scripts' TNet callbacks
// (OnNetworkConnect...) are only their own methods.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace TNet
{
    public enum Target { All, Others }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RFC : Attribute
    {
        public readonly int id;
        public RFC(int rid) { id = rid; }
    }

    public class Player
    {
        public int id;
        public string name;
    }
}

public static class TNManager
{
    public static readonly List<TNet.Player> players = new List<TNet.Player>();
    static TNManager() { Host.OnReset += () => players.Clear(); }
}

/// <summary>The network identity of a GameObject: objects sharing an id are copies of one object.</summary>
public class TNObject : MonoBehaviour
{
    public uint id;
    /// <summary>Whether this player owns the object; the host may set it.</summary>
    public bool isMine = true;

    /// <summary>Calls the [RFC(rfcId)] methods on the objects with this id: the other ones for Others,
    /// this one too for All.</summary>
    public void Send(int rfcId, TNet.Target target, params object[] args)
    {
        List<GameObject> done = new List<GameObject>();
        foreach (GameObject go in Host.Objects)
            foreach (TNObject t in go.GetComponents<TNObject>())
                if (t.id == id && !done.Contains(go) && (target == TNet.Target.All || go != gameObject))
                {
                    done.Add(go);
                    foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Deliver(b, rfcId, args);
                }
    }

    static void Deliver(MonoBehaviour b, int rfcId, object[] args)
    {
        for (Type type = b.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                TNet.RFC rfc = m.GetCustomAttribute<TNet.RFC>();
                if (rfc == null || rfc.id != rfcId) continue;
                try { m.Invoke(b, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                catch (ArgumentException e) { Debug.LogException(e); }
                catch (TargetParameterCountException e) { Debug.LogException(e); }
            }
    }
}

/// <summary>A script of a networked object: tno is the TNObject on the same GameObject.</summary>
public class TNBehaviour : MonoBehaviour
{
    TNObject m_tno;
    public TNObject tno { get { if (m_tno == null) m_tno = GetComponent<TNObject>(); return m_tno; } }
}
