// Stand-in for the LeanTween tweening library: linear value tweens that the engine advances each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One tween: from, to, over time seconds of game time.</summary>
public class LTDescr
{
    internal GameObject m_Owner;
    internal float m_From, m_To, m_Time, m_Passed;
    internal Action<float> m_OnUpdate;
    internal Action m_OnComplete;

    public int uniqueId { get; internal set; }

    public LTDescr setOnUpdate(Action<float> onUpdate) { m_OnUpdate = onUpdate; return this; }
    public LTDescr setOnComplete(Action onComplete) { m_OnComplete = onComplete; return this; }
}

public static class LeanTween
{
    static readonly List<LTDescr> s_Tweens = new List<LTDescr>();
    static int s_NextId;

    static LeanTween()
    {
        Engine.OnUpdate += Update;
        Engine.OnReset += s_Tweens.Clear;
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        var d = new LTDescr { m_Owner = gameObject, m_From = from, m_To = to, m_Time = time, uniqueId = ++s_NextId };
        s_Tweens.Add(d);
        return d;
    }

    /// <summary>Drops every tween of the object; their completions never run.</summary>
    public static void cancel(GameObject gameObject)
    {
        s_Tweens.RemoveAll(d => ReferenceEquals(d.m_Owner, gameObject));
    }

    /// <summary>Drops the tween with this id; its completion never runs.</summary>
    public static void cancel(int uniqueId)
    {
        s_Tweens.RemoveAll(d => d.uniqueId == uniqueId);
    }

    public static bool isTweening(int uniqueId)
    {
        return s_Tweens.Exists(d => d.uniqueId == uniqueId);
    }

    static void Update()
    {
        foreach (LTDescr d in s_Tweens.ToArray())
        {
            if (!s_Tweens.Contains(d)) { continue; }
            d.m_Passed += Time.deltaTime;
            bool done = d.m_Passed + 1E-5f >= d.m_Time;
            d.m_OnUpdate?.Invoke(done ? d.m_To : d.m_From + (d.m_To - d.m_From) * (d.m_Passed / d.m_Time));
            if (done && s_Tweens.Remove(d)) { d.m_OnComplete?.Invoke(); }
        }
    }
}
