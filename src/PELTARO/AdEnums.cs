namespace PELTARO
{
    /// <summary>
    /// One value for each ad network's SDK info; a value names the SDK info class where there is one.
    /// </summary>
    public enum AdSDKEnum
    {
        DummyAdSDKInfo,
        AdMobAdSDKInfo,
        ChanceAdSDKInfo,
        ChartboostAdSDKInfo,
        HeyzapAdSDKInfo,
        MeiZuAdSDKInfo,
        TapjoyAdSDKInfo,
        WZAdSDKInfo,
        YoMobAdSDKInfo
    }

    public enum M_VideoProvider
    {
        DummyAd,
        Chance,
        Chartboost,
        Heyzap,
        YoMob
    }

    public enum M_InterstitialProvider
    {
        DummyAd,
        AdMob,
        Chance,
        Chartboost,
        Meizu,
        WZAd
    }

    public enum M_WallProvider
    {
        DummyAd,
        Tapjoy
    }

    public enum M_AdLoadState
    {
        Undefined,
        InProgress,
        Loaded,
        Failed
    }
}
