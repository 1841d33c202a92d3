using UnityEngine;

/// <summary>
/// The one object of T, found in the scene or made on first use, kept across scenes.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_instance;

    public static T Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = FindObjectOfType<T>();
                if (m_instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    m_instance = go.AddComponent<T>();
                }
            }
            return m_instance;
        }
    }
}
