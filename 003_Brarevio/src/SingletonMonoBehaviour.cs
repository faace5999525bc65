/*
 * Generic singleton base: Instance returns the cached T, else finds one in the scene, else
 * instantiates the prefab Prefab/Singleton/<type name> from Resources. Awake registers the first
 * instance and keeps it across scene loads, and any later duplicate removes its own component.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class SingletonMonoBehaviour<T> : SerializedMonoBehaviour where T : SingletonMonoBehaviour<T>
    {
        /// <summary>
        /// Static inside a generic class, so each T has its own cached instance.
        /// </summary>
        protected static T instance;

        /// <summary>
        /// 外部参照用プロパティ
        /// </summary>
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = (T) FindObjectOfType(typeof(T));

                    if (instance == null)
                    {
                        // Prefabの名前から取得
                        instance = (Instantiate(Resources.Load("Prefab/Singleton/" + typeof(T).Name)) as GameObject)
                                   .GetComponent<T>();
                        if (instance == null)
                        {
                            Debug.LogWarning(typeof(T) + "is nothing");
                        }
                    }
                }

                return instance;
            }
        }

        protected void Awake()
        {
            CheckInstance();
        }


        protected bool CheckInstance()
        {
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

            // Destroy(this) removes only the duplicate component; its GameObject stays.
            Destroy(this);
            return false;
        }
    }
