/*
 * Gives each MonoBehaviour type T one lazily found instance: the first access searches the scene,
 * and only when no T exists creates a GameObject that survives scene loads.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    private static object _lock = new object();

    public static T Instance
    {
        get
        {
            lock (_lock)
            {
                // Unity's overloaded == treats a destroyed instance as null, so the search runs
                // again after the cached one is destroyed.
                if (_instance == null)
                {

                    _instance = (T)FindObjectOfType(typeof(T));

                    // With several T objects in the scene, the first one found is kept and no new
                    // object is made.
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }

                    if (_instance == null)
                    {
                        GameObject singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton) " + typeof(T).ToString();

                        DontDestroyOnLoad(singleton);
                    }
                }

                return _instance;
            }
        }
    }
}
