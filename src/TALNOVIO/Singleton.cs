/*
 * Generic MonoBehaviour base that publishes a subclass instance through a static field, set in
 * Awake. A persistent one keeps the first instance, destroys later duplicates and survives scene
 * loads.
 */
using UnityEngine;

namespace TALNOVIO
{
    public class Singleton<InstanceClass> : MonoBehaviour where InstanceClass : Singleton<InstanceClass>
    {

        public static InstanceClass instance;

        public bool isPersistant = false;

        // Use this for initialization
        public virtual void Awake()
        {
            if (isPersistant)
            {
                if (!instance)
                {
                    instance = this as InstanceClass;
                }
                else
                {
                    DestroyObject(gameObject);
                }
                
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                // Non-persistent subclasses overwrite the field, so the most recently awoken
                // object wins.
                instance = this as InstanceClass;
            }
        }

        public static InstanceClass Instance()
        {
            return instance;
        }
    }
}
