using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// The component is made on a new GameObject at first use of instance, and again after it is
    /// destroyed.
    /// </summary>
    public class SingletonMonoBehaviourClass<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T m_instance;

        public static T instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new GameObject(typeof(T).Name).AddComponent<T>();
                return m_instance;
            }
        }
    }
}
