/*
 * Runs the game start on a new GameObject and checks the shared objects it sets up, then checks
 * the GameFPS meter and WaittingArea's arrival test. This class has no Dispose, so the start test
 * puts back the statics it changes in its finally block.
 */
using PELTARO;
using TALNORIX;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheStart_BringsUpTheAdManagerWithTheChannelsSettings()
    {
        // No other test reads GameChannelMgr.SharedInstance, so the start makes it for this channel.
        GameChannel.Channel = "ChineseOfficial";
        GameChannel.SubChannel = "YiJie";
        var scene = new GameObject("Game");
        try
        {
            // The startup component runs during Frames.Run, which builds the manager from the
            // channel set above.
            scene.AddComponent<GameStartup>();
            Frames.Run(5f);
            Assert.Equal("YiJie", GameChannelMgr.SharedInstance.CurrentSubChannelID);
            Assert.IsType<RemoteConfigProxy>(GameFacade.Instance.RetrieveProxy("proxy_remote_config"));
            AdManager ads = AdManager.instance;
            Assert.NotNull(ads.mPriority);
            // The channel allows video ads only.
            Assert.True(ads.IsVideoReady);
            Assert.False(ads.IsInterstitialReady || ads.IsWallReady);
        }
        finally
        {
            // Resets the channel and turns all three ad switches back on, so later users of the
            // shared AdManager do not inherit this channel's limits.
            Object.Destroy(scene);
            GameChannel.Channel = GameChannel.SubChannel = "GooglePlay";
            AdManager.instance.SetAdEnable(true, true, true);
        }
    }

    static GameFPS NewMeter()
    {
        GameFPS fps = new GameObject("FPS").AddComponent<GameFPS>();
        fps.m_label = new GameObject("FPSLabel").AddComponent<UILabel>();
        fps.m_enablePrint = true;
        return fps;
    }

    [Fact]
    public void GameFPS_Shows60At60Frames_EvenWithNoLabel_AveragesItsLast60Samples_AndASecondOneRemovesItself()
    {
        GameFPS fps = NewMeter();
        GameFPS second = NewMeter();
        // Making a second meter leaves the first as Instance; the second never writes its label,
        // so its text stays null.
        Assert.Same(fps, GameFPS.Instance);

        // With no label the meter still measures.
        UILabel label = fps.m_label;
        fps.m_label = null;
        // One 0.35 s frame gives 1/0.35 ≈ 2.857 fps, shown as "2.9 fps" with one decimal.
        Player.Tick(0.35f);
        Assert.Equal(2.86f, fps.CurrentFPS, 2);
        fps.m_label = label;
        Player.Tick(0.35f);
        Assert.Equal("2.9 fps", fps.m_label.text);
        Frames.Run(18.5f);
        Assert.Equal("60.0 fps", fps.m_label.text);
        // Only the last 60 samples are averaged, so the slow early frames no longer count.
        Assert.Equal(60f, fps.AverageFPS, 1);
        Assert.Null(second.m_label.text);
    }

    [Fact]
    public void WaittingArea_IsArrived_OnlyWhenItsItemStandsOnItsCell()
    {
        // The cell is (3, 4): with no item, and with an item at (3, 5), the area has not arrived.
        var area = new WaittingArea(3, 4);
        Assert.False(area.IsArrived());
        area._people = new MoveableItem { X = 3, Y = 5 };
        Assert.False(area.IsArrived());
        area._people.Y = 4;
        Assert.True(area.IsArrived());
    }
}
