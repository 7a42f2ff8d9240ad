namespace VellaDor.Utils {
    using UnityEngine;

    internal class ServiceWrapper<T> : IServiceWrapper {

        public static T instance = default(T);

        public void Unset() {

            instance = default( T );
        }
    }

	public class Singleton<T> : MonoBehaviour where T : Singleton<T> {

		private static T m_Instance;
		
		public static T instance
		{
			get {
				if(m_Instance == null) {
					m_Instance = FindObjectOfType(typeof(T)) as T;
					// Once quitting has begun, no new object is created, so a late lookup returns
					// null.
					if(m_Instance == null && !onClose) {
						m_Instance = (new GameObject("*_RequestManager_*", typeof(T))).GetComponent<T>();
						// Init runs only on objects created here, never on one found in the scene.
						m_Instance.Init();
					}
				}
				return m_Instance;
			}
		}

		public virtual void Awake() {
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
