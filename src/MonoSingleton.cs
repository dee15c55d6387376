using UnityEngine;

/// <summary>
/// A behaviour with one instance: the one already in the scene, else a new GameObject named
/// after T with T added.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    static T m_instance;

    public static T instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = FindObjectOfType<T>();
                if (m_instance == null)
                {
                    m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                m_instance.Init();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Makes sure the instance exists and is kept across scene loads.
    /// </summary>
    public void Create()
    {
        DontDestroyOnLoad(instance.gameObject);
    }

    /// <summary>
    /// Set-up hook, called once when the instance is first found or made.
    /// </summary>
    public virtual void Init()
    {
    }
}
