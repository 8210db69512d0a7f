using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

    static T Static;

    public static T Instance {
        get {
            // Lookup order: cached instance, any T found in the scene, then a GameObject named
            // after T, creating that object if absent.
            if (Static == null) {
                Static = (T)FindObjectOfType(typeof(T));

                if (Static == null) {
                    GameObject SingletonObj = GameObject.Find(typeof(T).ToString());

                    if (SingletonObj == null) {
                        SingletonObj = new GameObject();
                        SingletonObj.name = typeof(T).ToString();
                    }

                    Static = SingletonObj.AddComponent<T>();
                }
            }
            return Static;
        }
    }

    protected virtual void OnApplicationQuit()
    {
        Static = null;
    }
}
