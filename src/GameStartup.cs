using PELTARO;
using TALNORIX;
using UnityEngine;

/// <summary>
/// Held by the first scene: brings up the channel settings, the remote config and the ads.
/// </summary>
public class GameStartup : MonoBehaviour
{
    private void Start()
    {
        GameChannelMgr channel = GameChannelMgr.SharedInstance;
        GameFacade.Instance.RegisterProxy(RemoteConfigProxy.NAME, new RemoteConfigProxy(channel.RemoteConfigPath));
        AdManager.instance.Init();
        AdManager.instance.SetAdEnable(channel.AllowVideoAD, channel.AllowFullScreenAD, channel.AllowRewardedWall);
    }
}
