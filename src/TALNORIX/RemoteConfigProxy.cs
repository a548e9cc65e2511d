using System.Collections.Generic;

namespace TALNORIX
{
    /// <summary>
    /// The switches of the remote game settings. They are read from the Settings file that the
    /// channel's RemoteConfigPath names, shipped in place of the game server's copy.
    /// </summary>
    public class RemoteConfigProxy
    {
        public const string NAME = "proxy_remote_config";

        private Dictionary<string, bool> m_switches;

        public RemoteConfigProxy(string remoteConfigPath)
        {
            m_switches = GameUtils.DeserializeJsonFile<Dictionary<string, bool>>("Settings/" + remoteConfigPath);
        }

        public bool IsEnable(string name)
        {
            bool on;
            return name != null && m_switches.TryGetValue(name, out on) && on;
        }
    }
}
