/*
 * Keeps one process-wide registry, made on the first read of Instance, that maps names to proxy
 * objects. RegisterProxy replaces any proxy already under that name. RetrieveProxy returns null
 * for an unknown name, so callers must check before casting.
 */
using System.Collections.Generic;

namespace TALNORIX
{
    /// <summary>
    /// The game's registry of proxies, by name.
    /// </summary>
    public class GameFacade
    {
        private static GameFacade m_instance;

        public static GameFacade Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new GameFacade();
                return m_instance;
            }
        }

        private Dictionary<string, object> m_proxies = new Dictionary<string, object>();

        public void RegisterProxy(string name, object proxy)
        {
            m_proxies[name] = proxy;
        }

        public object RetrieveProxy(string name)
        {
            object proxy;
            m_proxies.TryGetValue(name, out proxy);
            return proxy;
        }
    }
}
