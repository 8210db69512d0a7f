/*
 * Gives lazy global access to one component of type T: the first read of Instance finds it in the
 * scene or creates it, then caches it.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

    static T instance;

    public static T Instance {
        get {
            if (instance == null) {
                // Lookup order is any loaded T, then a GameObject named after T's full type name,
                // then a new object with that name; each closed T keeps its own static cache.
                instance = (T)FindObjectOfType(typeof(T));

                if (instance == null) {
                    GameObject SingletonObj = GameObject.Find(typeof(T).ToString());

                    if (SingletonObj == null) {
                        SingletonObj = new GameObject();
                        SingletonObj.name = typeof(T).ToString();
                    }

                    instance = SingletonObj.AddComponent<T>();
                }
            }
            return instance;
        }
    }

    protected virtual void OnApplicationQuit()
    {
        instance = null;
    }
}
