/*
 * Gives each subclass T one shared instance that survives scene loads. Instance returns the stored
 * object, or else finds one in the scene, or else instantiates a Resources prefab named after the
 * type. Awake keeps the first object and destroys later duplicates.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Brarevio.Framework
{
    public class SingletonMonoBehaviour<T> : SerializedMonoBehaviour where T : SingletonMonoBehaviour<T>
    {
        protected static T instance;
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T) FindObjectOfType(typeof(T));
                        if (instance == null)
                        {
                            // For a type named Foo, the path is "Prefab/Singleton/Foo".
                            var addGameObject = Instantiate(Resources.Load("Prefab/Singleton/" + typeof(T).Name)) as GameObject;
                            instance = addGameObject.GetComponent<T>();

                            if(instance == null)
                                Debug.LogWarning(typeof(T) + "is nothing");
                        }
                }

                return instance;
            }
        }

        protected void Awake()
        {
            CheckInstance();
        }
        /// <summary>
        /// Returns true when this object is the kept instance; otherwise this duplicate's GameObject
        /// is destroyed.
        /// </summary>
        protected bool CheckInstance()
        {
            // The first object to awake claims the slot. An object that Instance already points to
            // is also kept, for example one found by FindObjectOfType before its own Awake. Any
            // other object is a duplicate.
            if (instance == null)
            {
                instance = (T) this;
                DontDestroyOnLoad(gameObject);
                return true;
            }
            else if (Instance == this)
            {
                DontDestroyOnLoad(gameObject);
                return true;
            }

            Destroy(gameObject);
            return false;
        }
    }
}
