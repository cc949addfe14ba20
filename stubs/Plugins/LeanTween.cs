// Stand-in for the LeanTween package: tweens (value, scale, rotate, local move) run each frame by the
// engine's loop (Host.AfterGUI) on scaled time, with delays, eases, ping-pong loops, callbacks and cancels.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear, easeInBack, easeOutBack, easeInOutSine, easeOutElastic, easeSpring, easeShake, punch
}

/// <summary>One tween: what it drives, its timing and its callbacks. Each setter returns the tween.</summary>
public class LTDescr
{
    internal enum Kind { Float, Vector2, Scale, RotateZ, RotateAround, MoveLocalX, MoveLocalZ }

    public int id;
    internal Kind kind;
    internal GameObject go;
    internal Vector3 from, to, axis, euler;
    internal float time, delay, passed, angle;
    internal bool started, backward, cancelled;
    internal int loops; // ping-pong cycles left (to and back); -1 for ever, 0 for no ping-pong
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Action<float> onUpdateFloat;
    internal Action<Vector2> onUpdateVector2;
    internal Action onComplete;

    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setOnUpdate(Action<float> onUpdate) { onUpdateFloat = onUpdate; return this; }
    public LTDescr setOnUpdate(Action<Vector2> onUpdate) { onUpdateVector2 = onUpdate; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    /// <summary>Runs to and back the given number of times, for ever when count is -1 (or 0).</summary>
    public LTDescr setLoopPingPong(int count) { loops = count <= 0 ? -1 : count; return this; }

    /// <summary>Takes the start value of the driven property, once the delay is over.</summary>
    internal void Begin()
    {
        started = true;
        Transform trans = go.transform;
        switch (kind)
        {
            case Kind.Scale: from = trans.localScale; break;
            case Kind.RotateZ: euler = trans.localEulerAngles; from = new Vector3(euler.z, 0, 0); break;
            case Kind.MoveLocalX: from = new Vector3(trans.localPosition.x, 0, 0); break;
            case Kind.MoveLocalZ: from = new Vector3(trans.localPosition.z, 0, 0); break;
        }
    }

    /// <summary>Sets the value at the eased fraction f, or exactly the start (end &lt; 0) or the target (end &gt; 0).</summary>
    internal void Apply(float f, int end)
    {
        Vector3 v = end > 0 ? to : end < 0 ? from : from + (to - from) * f;
        Transform trans = go.transform;
        switch (kind)
        {
            case Kind.Scale: trans.localScale = v; break;
            case Kind.RotateZ: trans.localEulerAngles = new Vector3(euler.x, euler.y, v.x); break;
            case Kind.MoveLocalX: { Vector3 p = trans.localPosition; p.x = v.x; trans.localPosition = p; break; }
            case Kind.MoveLocalZ: { Vector3 p = trans.localPosition; p.z = v.x; trans.localPosition = p; break; }
            case Kind.RotateAround:
                float a = end > 0 ? to.x : end < 0 ? 0 : to.x * f;
                trans.Rotate(axis, a - angle);
                angle = a;
                break;
        }
        if (onUpdateFloat != null) onUpdateFloat(v.x);
        if (onUpdateVector2 != null) onUpdateVector2(new Vector2(v.x, v.y));
    }

    /// <summary>Moves the tween on by dt seconds; true when it has ended.</summary>
    internal bool Step(float dt)
    {
        if (delay > 0) { delay -= dt; if (delay > 0) return false; dt = -delay; delay = 0; }
        if (!started) Begin();
        passed += dt;
        bool returns = ease == LeanTweenType.punch || ease == LeanTweenType.easeShake;
        while (time <= 0 || passed >= time)
        {
            passed = time <= 0 ? 0 : passed - time;
            if (loops == 0) { Apply(1, returns ? -1 : 1); return true; }
            if (!backward) { backward = true; if (time <= 0) { Apply(0, -1); return false; } continue; }
            backward = false;
            if (loops > 0 && --loops == 0) { Apply(0, -1); return true; }
            if (time <= 0) { Apply(0, -1); return false; }
        }
        float t = passed / time;
        Apply(LeanTween.Ease(ease, backward ? 1 - t : t), 0);
        return false;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static int lastId;

    static LeanTween()
    {
        Host.AfterGUI += Update;
        Host.OnReset += () => { foreach (LTDescr d in tweens) d.cancelled = true; tweens.Clear(); };
    }

    static void Update()
    {
        float dt = Time.deltaTime;
        if (dt <= 0) return;
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.cancelled) continue;
            if (d.go == null) { Remove(d); continue; }
            try
            {
                if (!d.Step(dt) || d.cancelled) continue;
                Remove(d);
                if (d.onComplete != null) d.onComplete();
            }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    static void Remove(LTDescr d) { d.cancelled = true; tweens.Remove(d); }

    static LTDescr Add(LTDescr.Kind kind, GameObject go, Vector3 from, Vector3 to, float time)
    {
        LTDescr d = new LTDescr { id = ++lastId, kind = kind, go = go, from = from, to = to, time = time };
        tweens.Add(d);
        return d;
    }

    public static LTDescr value(GameObject go, float from, float to, float time)
    { return Add(LTDescr.Kind.Float, go, new Vector3(from, 0, 0), new Vector3(to, 0, 0), time); }
    public static LTDescr value(GameObject go, Vector2 from, Vector2 to, float time)
    { return Add(LTDescr.Kind.Vector2, go, from, to, time); }
    public static LTDescr scale(GameObject go, Vector3 to, float time)
    { return Add(LTDescr.Kind.Scale, go, go.transform.localScale, to, time); }
    public static LTDescr scale(RectTransform rect, Vector3 to, float time) { return scale(rect.gameObject, to, time); }
    public static LTDescr rotateZ(GameObject go, float to, float time)
    { return Add(LTDescr.Kind.RotateZ, go, Vector3.zero, new Vector3(to, 0, 0), time); }
    public static LTDescr rotateAround(GameObject go, Vector3 axis, float degrees, float time)
    {
        LTDescr d = Add(LTDescr.Kind.RotateAround, go, Vector3.zero, new Vector3(degrees, 0, 0), time);
        d.axis = axis;
        return d;
    }
    public static LTDescr moveLocalX(GameObject go, float to, float time)
    { return Add(LTDescr.Kind.MoveLocalX, go, Vector3.zero, new Vector3(to, 0, 0), time); }
    public static LTDescr moveLocalZ(GameObject go, float to, float time)
    { return Add(LTDescr.Kind.MoveLocalZ, go, Vector3.zero, new Vector3(to, 0, 0), time); }

    /// <summary>Stops the tween with this id, without its onComplete.</summary>
    public static void cancel(int id)
    {
        foreach (LTDescr d in tweens.ToArray()) if (d.id == id) Remove(d);
    }
    /// <summary>Stops every tween on this object, without their onComplete.</summary>
    public static void cancel(GameObject go)
    {
        foreach (LTDescr d in tweens.ToArray()) if (ReferenceEquals(d.go, go)) Remove(d);
    }
    public static void cancel(GameObject go, int id)
    {
        foreach (LTDescr d in tweens.ToArray()) if (ReferenceEquals(d.go, go) && d.id == id) Remove(d);
    }
    public static void cancelAll()
    {
        foreach (LTDescr d in tweens) d.cancelled = true;
        tweens.Clear();
    }
    /// <summary>The eased fraction at t in [0,1]: 0 at the start and 1 at the end, except punch and shake
    /// which swing out and come back to 0.</summary>
    internal static float Ease(LeanTweenType ease, float t)
    {
        const float back = 1.70158f;
        switch (ease)
        {
            case LeanTweenType.easeInBack: return t * t * ((back + 1) * t - back);
            case LeanTweenType.easeOutBack: { float u = t - 1; return 1 + u * u * ((back + 1) * u + back); }
            case LeanTweenType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
            case LeanTweenType.easeOutElastic:
                if (t <= 0) return 0;
                if (t >= 1) return 1;
                return Mathf.Pow(2, -10 * t) * Mathf.Sin((10 * t - 0.75f) * (2 * Mathf.PI / 3)) + 1;
            case LeanTweenType.easeSpring: return 1 - Mathf.Cos(4.5f * Mathf.PI * t) * Mathf.Exp(-6 * t);
            case LeanTweenType.punch: return Mathf.Sin(3 * Mathf.PI * t) * (1 - t);
            case LeanTweenType.easeShake: return Mathf.Sin(6 * Mathf.PI * t) * (1 - t);
            default: return t;
        }
    }
}
