using UnityEngine;

/// <summary>
/// The one object of a manager, as the plugin's SA.Common.Pattern.Singleton finds it: the one in
/// the scene, or else a new object of the manager's name that is kept across scenes. The game's
/// managers read it as lowercase instance.
/// </summary>
public abstract class Singleton<T> : SA.Common.Pattern.Singleton<T> where T : MonoBehaviour
{
    public static T instance { get { return Instance; } }
}
