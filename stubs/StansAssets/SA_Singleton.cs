// Stand-in for Stan's Assets' SA_Singleton<T> (the plugin can't be had here): a MonoBehaviour singleton
// whose Instance finds the one object of T or makes it.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null)
                s_instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
            return s_instance;
        }
    }
}
