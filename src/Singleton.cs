using UnityEngine;

/// <summary>
/// The one object of a manager, found as DataManager.instance finds its own: the one in the
/// scene, or else a new object of the manager's name that is kept across scenes.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;
    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    var manager = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(manager);
                    _instance = manager.AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}
