// Stand-in for Unity's Android bridge: Java classes are the C# classes of the same full name in stubs/Android.
using System;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>A Java object: calls go by method name and argument count to the C# stand-in it wraps.</summary>
    public class AndroidJavaObject
    {
        readonly Type m_Type;
        readonly object m_Target;

        internal AndroidJavaObject(Type type, object target)
        {
            m_Type = type;
            m_Target = target;
        }

        public void Call(string methodName, params object[] args) { Run(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Result<T>(Run(methodName, args)); }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(Run(methodName, args)); }

        object Run(string methodName, object[] args)
        {
            BindingFlags flags = BindingFlags.Public | (m_Target == null ? BindingFlags.Static : BindingFlags.Instance);
            foreach (MethodInfo m in m_Type.GetMethods(flags))
            {
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    try { return m.Invoke(m_Target, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new Exception("java.lang.NoSuchMethodError: no method with name='" + methodName + "' in class " + m_Type.FullName);
        }

        /// <summary>A Java object comes back wrapped, Java null as null.</summary>
        static T Result<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && value != null && !(value is AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(value.GetType(), value);
            }
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null) { }

        static Type FindClass(string className)
        {
            Type t = typeof(AndroidJavaClass).Assembly.GetType(className);
            if (t == null) { throw new Exception("java.lang.ClassNotFoundException: " + className); }
            return t;
        }
    }

    /// <summary>A C# object implementing a Java interface: the Java side calls Invoke.</summary>
    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }

        /// <summary>Calls this proxy's C# method of that name, as Unity does.</summary>
        public virtual object Invoke(string methodName, object[] args)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) { throw new Exception("No such proxy method: " + GetType().Name + "." + methodName); }
            try { return m.Invoke(this, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
