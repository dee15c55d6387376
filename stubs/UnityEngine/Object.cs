// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        internal bool m_Destroyed;
        internal bool m_DestroyPending;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) { return an && bn; }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        /// <summary>Destroyed at the end of the frame (after t seconds of game time when t > 0).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj)) { return; }
            if (t > 0f) { Engine.DestroyLater(obj, Time.time + t); return; }
            obj.m_DestroyPending = true;
            Engine.DestroyLater(obj, 0f);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj)) { obj.DestroyNow(); }
        }

        /// <summary>
        /// This does nothing in the stub, whereas Unity moves the object's root into a scene that
        /// survives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        internal virtual void DestroyNow() { m_Destroyed = true; }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.AllGameObjects())
            {
                if (!go.activeInHierarchy) { continue; }
                foreach (Component c in go.m_Components)
                {
                    if (c is T t && !c.m_DestroyPending) { return t; }
                }
            }
            return null;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        /// <summary>Clones a GameObject (or a component's GameObject) with its children and components.
        /// References between objects of the cloned hierarchy are pointed at the clones.</summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            // Any Object that is neither a GameObject nor a Component also throws here, whereas
            // Unity clones such objects as well.
            if (source == null) { throw new ArgumentException("The Object you want to instantiate is null."); }
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(map);
            copy.name = source.name + "(Clone)";
            foreach (Object clone in map.Values) { RemapFields(clone, map); }
            if (parent != null) { copy.transform.SetParent(parent, false); }
            copy.ActivateTree();
            return map[original];
        }

        static void RemapFields(Object clone, Dictionary<Object, Object> map)
        {
            for (Type t = clone.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                if (t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine") { continue; }
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(clone);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) { f.SetValue(clone, mapped); }
                    else if (v is IList list && f.FieldType.IsGenericType && !(v is Array))
                    {
                        var copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in list) { copy.Add(item is Object io && map.TryGetValue(io, out Object m) ? m : item); }
                        f.SetValue(clone, copy);
                    }
                }
            }
        }

        /// <summary>
        /// MemberwiseClone copies every field, serialized or not, whereas Unity's Instantiate
        /// copies only serialized fields and leaves the others at their defaults.
        /// </summary>
        internal Object ShallowClone() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        Transform m_Transform;
        bool m_ActiveSelf = true;

        public int layer;
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which rejects setting or
        /// comparing a tag not defined in the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.Exists(components, c => typeof(Transform).IsAssignableFrom(c));
            m_Transform = (Transform)Activator.CreateInstance(rect ? Array.Find(components, c => typeof(Transform).IsAssignableFrom(c)) : typeof(Transform), true);
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.Register(this);
            foreach (Type c in components)
            {
                if (!typeof(Transform).IsAssignableFrom(c)) { AddComponent(c); }
            }
        }

        public Transform transform { get { return m_Transform; } }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) { return false; }
                Transform p = m_Transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                // Replacing the Transform (e.g. by a RectTransform) keeps its place in the hierarchy.
                if (type.IsInstanceOfType(m_Transform)) { return m_Transform; }
                var t = (Transform)Activator.CreateInstance(type, true);
                t.m_GameObject = this;
                t.CopyFrom(m_Transform);
                m_Components[m_Components.IndexOf(m_Transform)] = t;
                m_Transform = t;
                return t;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb) { Engine.Register(mb); }
            if (activeInHierarchy) { c.Activate(); }
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) { return c; }
            }
            return null;
        }

        public T[] GetComponents<T>() { return m_Components.FindAll(c => c is T && !c.m_Destroyed).ConvertAll(c => (T)(object)c).ToArray(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            CollectInChildren(result, includeInactive);
            return result.ToArray();
        }

        void CollectInChildren<T>(List<T> result, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) { return; }
            result.AddRange(GetComponents<T>());
            foreach (Transform child in m_Transform.m_Children) { child.gameObject.CollectInChildren(result, includeInactive); }
        }

        public void SetActive(bool value)
        {
            if (value == m_ActiveSelf) { return; }
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (!was && activeInHierarchy) { ActivateTree(); }
            else if (was && !activeInHierarchy) { DeactivateTree(); }
        }

        /// <summary>Awake and OnEnable for the behaviours that have just become active in the hierarchy.</summary>
        internal void ActivateTree()
        {
            if (!activeInHierarchy) { return; }
            foreach (Component c in m_Components.ToArray()) { if (activeInHierarchy) { c.Activate(); } }
            foreach (Transform child in m_Transform.m_Children.ToArray()) { child.gameObject.ActivateTree(); }
        }

        internal void DeactivateTree()
        {
            foreach (Component c in m_Components.ToArray()) { c.Deactivate(); }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf) { child.gameObject.DeactivateTree(); }
            }
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object, with or without the value.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // When no behaviour has the method, nothing happens here, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_Destroyed) { Engine.Invoke(mb, methodName, value); }
            }
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed) { return; }
            if (activeInHierarchy) { DeactivateTree(); }
            m_Destroyed = true;
            foreach (Transform child in m_Transform.m_Children.ToArray()) { child.gameObject.DestroyNow(); }
            foreach (Component c in m_Components.ToArray()) { c.DestroyNow(); }
            if (m_Transform.m_Parent != null) { m_Transform.m_Parent.m_Children.Remove(m_Transform); }
            m_Transform.m_Parent = null;
            Engine.Unregister(this);
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = (GameObject)ShallowClone();
            typeof(GameObject).GetField("m_Components", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, new List<Component>());
            map[this] = copy;
            // Clones start inactive so that no message runs before every reference has been remapped.
            bool active = m_ActiveSelf;
            copy.m_ActiveSelf = false;
            foreach (Component c in m_Components)
            {
                if (c.m_Destroyed) { continue; }
                Component cc = c.CloneFor(copy);
                map[c] = cc;
                copy.m_Components.Add(cc);
                if (c == m_Transform) { copy.m_Transform = (Transform)cc; }
            }
            Engine.Register(copy);
            foreach (Transform child in m_Transform.m_Children)
            {
                GameObject cg = child.gameObject.CloneTree(map);
                cg.m_Transform.m_Parent = copy.m_Transform;
                copy.m_Transform.m_Children.Add(cg.m_Transform);
            }
            copy.m_ActiveSelf = active;
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

        internal virtual void Activate() { }
        internal virtual void Deactivate() { }

        internal override void DestroyNow()
        {
            if (m_Destroyed) { return; }
            // Destroying a Transform here destroys its whole GameObject, whereas Unity refuses and
            // logs that the Transform component cannot be destroyed.
            if (this is Transform && !m_GameObject.m_Destroyed) { m_GameObject.DestroyNow(); return; }
            Deactivate();
            if (this is MonoBehaviour mb)
            {
                if (mb.m_Awoken) { Engine.Invoke(mb, "OnDestroy", null); }
                Engine.Unregister(mb);
            }
            m_GameObject.m_Components.Remove(this);
            m_Destroyed = true;
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)ShallowClone();
            c.m_GameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Awoken;
        internal bool m_IsEnabledNow;

        /// <summary>
        /// This stub reads only activeInHierarchy, while Unity's isActiveAndEnabled also requires
        /// the behaviour's enabled flag, which this stub does not have.
        /// </summary>
        public bool isActiveAndEnabled { get { return m_GameObject.activeInHierarchy; } }

        internal override void Activate()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                if (this is MonoBehaviour) { Engine.Invoke(this, "Awake", null); }
            }
            if (!m_Destroyed) { Enable(); }
        }

        internal override void Deactivate()
        {
            if (this is MonoBehaviour mb) { Engine.StopCoroutines(mb); }
            Disable();
        }

        void Enable()
        {
            if (m_IsEnabledNow) { return; }
            m_IsEnabledNow = true;
            if (this is MonoBehaviour) { Engine.Invoke(this, "OnEnable", null); }
        }

        void Disable()
        {
            if (!m_IsEnabledNow) { return; }
            m_IsEnabledNow = false;
            if (this is MonoBehaviour) { Engine.Invoke(this, "OnDisable", null); }
        }

        internal override Component CloneFor(GameObject owner)
        {
            var b = (Behaviour)base.CloneFor(owner);
            b.m_Awoken = false;
            b.m_IsEnabledNow = false;
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        /// <summary>
        /// This stub starts the coroutine even on an inactive GameObject, whereas Unity logs an
        /// error and does not start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        internal override Component CloneFor(GameObject owner)
        {
            var mb = (MonoBehaviour)base.CloneFor(owner);
            mb.m_Started = false;
            Engine.Register(mb);
            return mb;
        }
    }
}
