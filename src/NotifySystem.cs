using System;
using System.Collections.Generic;

/// <summary>
/// 消息系统: a static message bus keyed by int message id. Handlers are found by equality, so an
/// equal delegate (e.g. the same Lua function wrapped again) matches.
/// </summary>
public static class NotifySystem
{
    static readonly Dictionary<int, List<Action<object>>> m_Handlers = new Dictionary<int, List<Action<object>>>();

    /// <summary>
    /// Calls every handler listening on id with data, in the order they were added. Handlers
    /// added or removed while sending take effect from the next Send.
    /// </summary>
    public static void Send(int id, object data)
    {
        List<Action<object>> list;
        if (!m_Handlers.TryGetValue(id, out list)) { return; }
        foreach (Action<object> handler in list.ToArray())
        {
            handler(data);
        }
    }

    /// <summary>
    /// Adds one handler for id.
    /// </summary>
    public static void Listening(int id, Action<object> handler)
    {
        List<Action<object>> list;
        if (!m_Handlers.TryGetValue(id, out list))
        {
            list = new List<Action<object>>();
            m_Handlers[id] = list;
        }
        list.Add(handler);
    }

    public static bool HasListening(int id, Action<object> handler)
    {
        List<Action<object>> list;
        return m_Handlers.TryGetValue(id, out list) && list.Contains(handler);
    }

    /// <summary>
    /// Removes one handler equal to the given one.
    /// </summary>
    public static void RemoveListening(int id, Action<object> handler)
    {
        List<Action<object>> list;
        if (m_Handlers.TryGetValue(id, out list)) { list.Remove(handler); }
    }

    /// <summary>
    /// Drops every handler of id.
    /// </summary>
    public static void RemoveMessage(int id)
    {
        m_Handlers.Remove(id);
    }

    public static void RemoveAll()
    {
        m_Handlers.Clear();
    }
}
