/*
 * Checks that GameChannelMgr takes its entry, flags, payment, colour and items from the static
 * GameChannel.Channel and SubChannel values when it is built, while some properties are read later
 * from live state: the language, a registered remote config proxy and the YiJie channel ID. xUnit
 * builds a fresh instance of this class for each test and calls Dispose afterwards, which puts
 * back the GooglePlay channel and English so each test starts from the same defaults.
 */
using System;
using System.Linq;
using TALNORIX;
using UnityEngine;
using Xunit;

public class ChannelTests : IDisposable
{
    /// <summary>
    /// Both statics must be set before the constructor runs, because the manager picks its entry
    /// then; they stay set until Dispose.
    /// </summary>
    static GameChannelMgr Chinese()
    {
        GameChannel.Channel = "ChineseOfficial";
        GameChannel.SubChannel = "YiJie";
        return new GameChannelMgr();
    }

    public void Dispose()
    {
        GameChannel.Channel = "GooglePlay";
        GameChannel.SubChannel = "GooglePlay";
        LocalizeMgr.SharedInstance.Language = "en-US";
    }

    [Fact]
    public void TheDefaultBuild_ReadsItsGooglePlayEntryAndItems()
    {
        var channel = new GameChannelMgr();
        Assert.Equal(GameChannelMgr.CHANNELS.GooglePlay, channel.CurrentChannel);
        Assert.Equal("GooglePlay", channel.CurrentSubChannelID);
        Assert.Equal("Google Play", channel.ChannelName);
        Assert.True(channel.AllowVideoAD && channel.AllowFullScreenAD && channel.AllowRewardedWall && channel.AllowGooglePlayGameServises);
        Assert.False(channel.IsGreenSwitch);
        Assert.Equal(PaymentType.GooglePlay, channel.PaymentType);
        Color color = channel.ChannelColor;
        // Floats are compared exactly, so the colour must come out as these byte/255 quotients:
        // 60/255 ≈ 0.235 and 141/255 ≈ 0.553, with full blue and alpha.
        Assert.Equal(new[] { 0x3C / 255f, 0x8D / 255f, 1f, 1f }, new[] { color.r, color.g, color.b, color.a });
        // Two IDs for three items: the third keeps the SMS id of its file.
        Assert.Equal(new[] { "gp.gem.small", "gp.gem.large", "gp.starter" }, channel.IapItems.Select(i => i.m_smsId));
        Assert.Equal(new[] { "USD 0.99", "USD 4.99", "USD 1.99" }, channel.IapItems.Select(i => i.m_displayPrice));
        Assert.Equal("GooglePlay", channel.UMengChannelID);
    }

    [Fact]
    public void TheChineseChannel_ReadsItsOwnEntryAndItems()
    {
        GameChannelMgr channel = Chinese();
        Assert.Equal(GameChannelMgr.CHANNELS.ChineseOfficial, channel.CurrentChannel);
        Assert.Equal("YiJie", channel.CurrentSubChannelID);
        // This entry turns on video ads and the green switch but neither full-screen ads nor the
        // rewarded wall.
        Assert.True(channel.AllowVideoAD && channel.IsGreenSwitch);
        Assert.False(channel.AllowFullScreenAD || channel.AllowRewardedWall);
        Assert.Equal(LoginType.DouYu, channel.LoginType);
        Assert.Equal(new[] { "30000881001", "30000881002" }, channel.IapItems.Select(i => i.m_smsId));
        Assert.Equal("CNY 6.00", channel.IapItems[0].m_displayPrice);
    }

    [Fact]
    public void HealthGameLogo_FollowsTheLanguage_AndAnnouncements_TheRemoteSwitch()
    {
        GameChannelMgr chinese = Chinese();
        // The same manager gives different answers as the language changes, so the logo flag is
        // worked out when it is read: true for zh-CN, false for zh-TW.
        LocalizeMgr.SharedInstance.Language = "zh-CN";
        Assert.True(chinese.AllowHealthGameLogo);
        LocalizeMgr.SharedInstance.Language = "zh-TW";
        Assert.False(chinese.AllowHealthGameLogo);

        // The proxy goes on the shared GameFacade and is not removed by Dispose; with it,
        // announcements are off for the Chinese entry but on for a newly built GooglePlay manager.
        GameFacade.Instance.RegisterProxy(RemoteConfigProxy.NAME, new RemoteConfigProxy(chinese.RemoteConfigPath));
        Assert.False(chinese.AllowAnnc);
        GameChannel.Channel = GameChannel.SubChannel = "GooglePlay";
        Assert.True(new GameChannelMgr().AllowAnnc);
    }

    [Fact]
    public void UMengChannelID_MapsYiJiesChannelId()
    {
        GameChannelMgr channel = Chinese();
        // The ID is set on the YiJie singleton after the manager exists; this known ID gives
        // "ZhengYouNet", while an unknown one gives "YiJie", the same as the sub channel ID.
        YiJieSDKMgr.instance._channelID = "{209918D2-438E30E0}";
        Assert.Equal("ZhengYouNet", channel.UMengChannelID);
        YiJieSDKMgr.instance._channelID = "{00000000-00000000}";
        Assert.Equal("YiJie", channel.UMengChannelID);
    }

    [Fact]
    public void AChannelSettingThatNamesNoChannel_FailsAtStartup()
    {
        // Names are matched with case, so lowercase "googleplay" makes the constructor throw;
        // Dispose still restores the statics.
        GameChannel.Channel = "googleplay";
        Assert.Throws<ArgumentException>(() => new GameChannelMgr());
    }
}
