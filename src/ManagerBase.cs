/*
 * A generic singleton base. Instance returns the cached T; otherwise it finds one in the scene,
 * and failing that creates a new GameObject with T attached.
 */
using UnityEngine;
public class ManagerBase<T> : MonoBehaviour where T : ManagerBase<T>
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    GameObject obj = new GameObject();
                    instance = obj.AddComponent<T>();
                }
            }
            return instance;
        }
    }
    void Awake()
    {
        // With more than one T in the scene, this whole GameObject is destroyed and the cache is
        // cleared, so the next Instance call searches again.
        if (FindObjectsOfType(typeof(T)).Length > 1)
        {
            DestroyImmediate(this.gameObject);
            instance = null;
            return;
        }
        if (instance == null)
        {
            instance = (T)this;
        }
        Initialize();
    }
    /// <summary>
    /// Subclasses override this for setup; it runs only from Awake when the object is kept.
    /// </summary>
    public virtual void Initialize()
    {
    }
}
