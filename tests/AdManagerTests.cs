/*
 * Drives the real AdManager and AdDispatcher through simulated frames: Frames.Run covers a span of
 * seconds and Player.Tick covers one step. The tests check loading, showing, priority order,
 * enable switches, the cache helpers and AdLoader timing. AdManager.instance and
 * AdDispatcher.Instance are shared singletons, so each test calls Init again and puts back any
 * global state it changes, such as network reachability and the carrier switches.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PELTARO;
using UnityEngine;
using Xunit;

public class AdManagerTests
{
    /// <summary>
    /// Init followed by 5 simulated seconds, which the first test shows is enough for every dummy
    /// ad kind to be ready.
    /// </summary>
    static AdManager LoadedAds(string profileId = null)
    {
        AdManager ads = AdManager.instance;
        ads.Init(profileId);
        Frames.Run(5f);
        return ads;
    }

    [Fact]
    public void DummyAdsLoadAfterTheirTime_ShowAndTapThroughAdManager_AndLoadAgain()
    {
        AdManager ads = AdManager.instance;
        var events = new List<string>();
        ads.OnVideoFinished += r => events.Add("video " + r.Provider + " " + (r.Error == null));
        ads.OnInterstitialFinished += r => events.Add("interstitial " + r.Provider + " " + (r.Error == null));
        ads.OnWallFinished += r => events.Add("wall " + r.Provider + " " + (r.Error == null));
        ads.OnWallRewardDelivered += ok => events.Add("reward " + ok);

        ads.Init();
        // After the default Init, each of these SDKs has a video loader.
        foreach (AdSDKEnum sdk in new[] { AdSDKEnum.DummyAdSDKInfo, AdSDKEnum.ChanceAdSDKInfo, AdSDKEnum.ChartboostAdSDKInfo, AdSDKEnum.HeyzapAdSDKInfo, AdSDKEnum.YoMobAdSDKInfo })
            Assert.NotNull(AdDispatcher.Instance.GetVideoProvider(sdk));
        // At 2 seconds no kind is ready yet; 3 more seconds make all three ready.
        Frames.Run(2f);
        Assert.False(ads.IsVideoReady || ads.IsInterstitialReady || ads.IsWallReady);
        Frames.Run(3f);
        Assert.True(ads.IsVideoReady && ads.IsInterstitialReady && ads.IsWallReady);

        Assert.Equal("DummyAd", ads.ShowVideo());
        // While the video is showing, ShowInterstitial returns null, so only one ad is up at a
        // time.
        Assert.Null(ads.ShowInterstitial());
        Assert.StartsWith("Video Ad", Assert.Single(Frames.TapAd()));
        Assert.Equal("DummyAd", ads.ShowInterstitial());
        Assert.StartsWith("Intersititial", Assert.Single(Frames.TapAd()));
        Assert.Equal("DummyAd", ads.ShowWall());
        Assert.StartsWith("Wall", Assert.Single(Frames.TapAd()));
        ads.SpendCurrencyWall(10);
        // Finish events arrive in tap order, and the reward event follows SpendCurrencyWall.
        Assert.Equal(new[] { "video DummyAd True", "interstitial DummyAd True", "wall DummyAd True", "reward True" }, events);
        // One more frame, so the last ad's button is no longer drawn.
        Player.Tick(Frames.Frame);
        Assert.Empty(Player.Buttons);
        Assert.False(AdManager.IsShowingAd || ads.IsVideoReady || ads.IsWallReady);

        // 12 seconds is enough for the shown kinds to load again.
        Frames.Run(12f);
        Assert.True(ads.IsVideoReady && ads.IsInterstitialReady && ads.IsWallReady);
    }

    [Fact]
    public void InitWithAProfileId_FollowsThatProfile_AndAnUnknownIdChangesNothing()
    {
        AdManager ads = LoadedAds("chance_first");
        AdPriority priority = ads.mPriority;
        // The chance_first profile's video order. YoMob is not in it, so below it has no video
        // loader.
        Assert.Equal(new[] { "Chance", "DummyAd" }, priority.VideoOrder);
        Assert.IsType<ChanceAdProvider>(AdDispatcher.Instance.GetVideoProvider(AdSDKEnum.ChanceAdSDKInfo));
        Assert.Null(AdDispatcher.Instance.GetVideoProvider(AdSDKEnum.YoMobAdSDKInfo));
        // Chance never loads here, so the next in the order is shown.
        Assert.Equal("DummyAd", ads.ShowVideo());
        Frames.TapAd();

        // An unknown id leaves mPriority as the very same object.
        ads.Init("no_such_profile");
        Assert.Same(priority, ads.mPriority);
    }

    [Fact]
    public void SDKCalls_ReachTheVideoProviderOfThatSDK_AndFailWithoutOne()
    {
        AdManager ads = LoadedAds();
        // With no MeiZu video loader, the check, the load and the show all return false.
        Assert.False(ads.SDKIsVideoReady(AdSDKEnum.MeiZuAdSDKInfo));
        Assert.False(ads.SDKloadVideo(AdSDKEnum.MeiZuAdSDKInfo));
        Assert.False(ads.SDKshowVideo(AdSDKEnum.MeiZuAdSDKInfo));

        Assert.True(ads.SDKIsVideoReady(AdSDKEnum.DummyAdSDKInfo));
        Assert.True(ads.SDKshowVideo(AdSDKEnum.DummyAdSDKInfo));
        Assert.StartsWith("Video Ad", Assert.Single(Frames.TapAd()));
        // A shown video is not ready again until SDKloadVideo starts a new load and 11 seconds
        // pass.
        Assert.False(ads.SDKIsVideoReady(AdSDKEnum.DummyAdSDKInfo));
        Assert.True(ads.SDKloadVideo(AdSDKEnum.DummyAdSDKInfo));
        Frames.Run(11f);
        Assert.True(ads.SDKIsVideoReady(AdSDKEnum.DummyAdSDKInfo));
    }

    [Fact]
    public void ReorderProviderPriority_ChangesWhichProviderIsShownFirst()
    {
        AdManager ads = LoadedAds();
        // Chance's SDK reports a cached video, so two video providers are ready.
        object chance = AdDispatcher.Instance.GetVideoProvider(AdSDKEnum.ChanceAdSDKInfo);
        // onVideoCachedEvent is non-public, so it is called through reflection. The 1.1 seconds of
        // frames let Step put Chance into the ready set.
        chance.GetType().GetMethod("onVideoCachedEvent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chance, null);
        Frames.Run(1.1f);

        // Neither entry yields a usable video order, so ResetOrder changes nothing and DummyAd
        // stays first.
        ads.ReorderProviderPriority(new Dictionary<string, List<Dictionary<string, int>>>
        {
            { "banner", new List<Dictionary<string, int>> { new Dictionary<string, int> { { "Chance", 0 } } } },
            { "video", new List<Dictionary<string, int>> { new Dictionary<string, int> { { "AdMob", 0 } } } },
        });
        Assert.Equal("DummyAd", ads.mPriority.VideoOrder[0]);

        // Ranks 2 and 1 put Chance ahead of DummyAd. No interstitial entry is given, so that order
        // stays as it was.
        ads.ReorderProviderPriority(new Dictionary<string, List<Dictionary<string, int>>>
        {
            { "video", new List<Dictionary<string, int>> { new Dictionary<string, int> { { "DummyAd", 2 } }, new Dictionary<string, int> { { "Chance", 1 } } } },
        });
        Assert.Equal(new[] { "Chance", "DummyAd" }, ads.mPriority.VideoOrder);
        Assert.Equal("DummyAd", ads.mPriority.InterstitialOrder[0]);
        Assert.Equal("Chance", ads.ShowVideo());

        // Chance shows nothing here and never reports the end; resuming the app clears the flag.
        Player.Pause(true);
        Assert.True(AdManager.IsShowingAd);
        Player.Pause(false);
        Assert.False(AdManager.IsShowingAd);
    }

    [Fact]
    public void AdsFollowTheirEnableSwitchesAndTheNetwork()
    {
        AdManager ads = LoadedAds();
        try
        {
            // Disabling video hides it at once while interstitial stays ready. After it is
            // re-enabled, 1.1 seconds of frames bring video back.
            ads.SetAdEnable(false, true, true);
            Assert.False(ads.IsVideoReady);
            Assert.True(ads.IsInterstitialReady);
            Frames.Run(1.1f);
            ads.SetAdEnable(true, true, true);
            Frames.Run(1.1f);
            Assert.True(ads.IsVideoReady);

            // The carrier switch is off only for video, so on a carrier network only video stays
            // ready; interstitial is hidden until the network changes back.
            ads.SetCarrierEnable(false, true, true);
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            Assert.False(ads.IsInterstitialReady);
            Assert.True(ads.IsVideoReady);
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Assert.True(ads.IsInterstitialReady);

            // With no network, every kind reports not ready.
            Application.internetReachability = NetworkReachability.NotReachable;
            Assert.False(ads.IsVideoReady || ads.IsInterstitialReady || ads.IsWallReady);
        }
        finally
        {
            // Restores the shared globals so later tests start on a local network with every
            // carrier switch on.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            ads.SetCarrierEnable(true, true, true);
        }
    }

    [Fact]
    public void CacheInfo_CountsTopLevelFilesInWholeKB_AndDeleteRemovesTheFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        // 1,600,000 bytes is 1562 whole KB and 2047 bytes is 1 whole KB. c.bin sits in a subfolder
        // and is not counted, so the expected value is 1563/1024, compared to 5 decimals.
        File.WriteAllBytes(Path.Combine(dir, "a.bin"), new byte[1600000]);
        File.WriteAllBytes(Path.Combine(dir, "b.bin"), new byte[2047]);
        File.WriteAllBytes(Path.Combine(dir, "sub", "c.bin"), new byte[4096]);

        Assert.Equal(1562 / 1024f + 1 / 1024f, AdManager.instance.DebugCacheFileInfo(dir), 5);
        AdManager.instance.DeleteCachePath(dir);
        Assert.False(Directory.Exists(dir));
        // Deleting a folder that is already gone must not throw.
        AdManager.instance.DeleteCachePath(dir);
    }

    [Fact]
    public void AdLoader_TimesOutAfter60s_RetriesAfter10s_AndResetsItsCountPastFiveFailures()
    {
        // Chartboost's SDK is not here, so its loads never complete.
        var loader = new AdLoader<M_VideoProvider, AdProviderVideo>(M_VideoProvider.Chartboost, new ChartboostProvider());
        // mLoadFailedCount is private, so it is read through reflection.
        FieldInfo failedCount = loader.GetType().GetField("mLoadFailedCount", BindingFlags.Instance | BindingFlags.NonPublic);
        loader.Init();
        // The first Update starts the load that the loop then times out.
        loader.Update();
        // Each cycle: the load is still in progress at 59.5 s, has failed by 60.5 s, is still
        // failed 9.5 s later, and retries after a further second. The count goes 1 to 5, and the
        // sixth failure resets it to 0.
        for (int failure = 1; failure <= 6; failure++)
        {
            Assert.Equal(M_AdLoadState.InProgress, loader.State);
            Player.Tick(59.5f);
            loader.Update();
            Assert.Equal(M_AdLoadState.InProgress, loader.State);
            Player.Tick(1f);
            loader.Update();
            Assert.Equal(M_AdLoadState.Failed, loader.State);
            Player.Tick(9.5f);
            loader.Update();
            Assert.Equal(M_AdLoadState.Failed, loader.State);
            Assert.Equal(failure <= 5 ? failure : 0, failedCount.GetValue(loader));
            Player.Tick(1f);
            loader.Update();
        }
        // After six failures the loader is loading once more.
        Assert.Equal(M_AdLoadState.InProgress, loader.State);
    }
}
