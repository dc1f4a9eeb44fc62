using UnityEngine;

/// <summary>
/// The one scene instance of T: set when it wakes, or looked up if read before that.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }

            return _instance;
        }
    }

    protected void Awake()
    {
        _instance = this as T;
    }
}
