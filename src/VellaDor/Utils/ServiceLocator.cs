/*
 * Offers two ways to reach shared objects. ServiceLocator keeps one instance per type in a static
 * generic field, and ResetAll clears every type ever passed to Set. Singleton<T> keeps one
 * MonoBehaviour per type and finds or creates it on first access.
 */
namespace VellaDor.Utils {
    using UnityEngine;

    internal class ServiceWrapper<T> : IServiceWrapper {

        /// <summary>
        /// Each closed type T gets its own static field, so Get reads it directly without touching
        /// the dictionary.
        /// </summary>
        public static T instance = default(T);

        public void Unset() {

            instance = default( T );
        }
    }

    /// <summary>
    /// One shared instance per type. Get returns the type's default while nothing is set.
    /// </summary>
    public static class ServiceLocator {

        static readonly System.Collections.Generic.Dictionary<System.Type, IServiceWrapper> wrappers = new System.Collections.Generic.Dictionary<System.Type, IServiceWrapper>();

        public static T Get<T>() {

            return ServiceWrapper<T>.instance;
        }

        public static void Set<T>(T service) {

            ServiceWrapper<T>.instance = service;
            // Registers a wrapper once per type so that ResetAll can clear it later; Unset<T>
            // leaves the registration in place.
            if (!wrappers.ContainsKey(typeof(T))) {
                wrappers.Add(typeof(T), new ServiceWrapper<T>());
            }
        }

        public static bool IsSet<T>() {

            return ServiceWrapper<T>.instance != null;
        }

        public static void Unset<T>() {

            ServiceWrapper<T>.instance = default(T);
        }

        public static void ResetAll() {

            foreach (IServiceWrapper wrapper in wrappers.Values) {
                wrapper.Unset();
            }
        }
    }

	public class Singleton<T> : MonoBehaviour where T : Singleton<T> {

		private static T m_Instance;
		
		public static T instance
		{
			get {
				if(m_Instance == null) {
					m_Instance = FindObjectOfType(typeof(T)) as T;
					// After application quit, onClose stops a new object from being created, so
					// the getter yields null unless an existing one is found.
					if(m_Instance == null && !onClose) {
						m_Instance = (new GameObject("*_RequestManager_*", typeof(T))).GetComponent<T>();
						m_Instance.Init();
					}
				}
				return m_Instance;
			}
		}

		public virtual void Awake() {
			// The first instance to wake claims the slot, and later ones do not replace it.
			if( m_Instance == null ) {
				m_Instance = this as T;

			}
		}


		public virtual void Init() {

		}

		void OnApplicationQuit() {
			m_Instance = null;
			onClose = true;
		}

		static bool onClose = false;

    }
}
