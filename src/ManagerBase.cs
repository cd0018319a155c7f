/*
 * Generic singleton base. Instance returns the cached T; failing that, the first T in the scene;
 * failing that, a new GameObject with T added. Awake keeps the object alive across scene loads.
 */
using UnityEngine;

public abstract class ManagerBase<T> : MonoBehaviour where T : ManagerBase<T>
{
    protected ManagerBase()
    {
    }

    private static T instance;

    /// <summary>
    /// Awake and Start are private here, so subclasses hook in through OnAwake and OnStart.
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        OnAwake();
    }

    private void Start()
    {
        OnStart();
    }

    public virtual void OnAwake()
    {
    }

    public virtual void OnStart()
    {
    }


    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();

                if (instance == null)
                {
                    GameObject go = new GameObject();
                    instance = go.AddComponent<T>();
                }
            }

            return instance;
        }
    }

}
