using PELTARO;

namespace TALNORIX
{
    /// <summary>
    /// The YiJie channel SDK's manager. _channelID is the channel id that the SDK reports; the SDK
    /// itself is outside code that is not in this project.
    /// </summary>
    public class YiJieSDKMgr : SingletonMonoBehaviourClass<YiJieSDKMgr>
    {
        public string _channelID;
    }
}
