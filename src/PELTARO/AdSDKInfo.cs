using System;

namespace PELTARO
{
    [Serializable]
    public class AdSDKInfo
    {
        public AdSDKEnum SDK;
        public bool Active;

        public AdSDKInfo(AdSDKEnum sdk, bool active)
        {
            SDK = sdk;
            Active = active;
        }

        /// <summary>
        /// The stem of the provider class for a provider enum's name; Chance's class is ChanceAdProvider.
        /// </summary>
        public static string MapEnum(string providerName)
        {
            return providerName == "Chance" ? "ChanceAd" : providerName;
        }
    }

    [Serializable]
    public class YoMobAdSDKInfo : AdSDKInfo
    {
        public string defaultAdSceneIdVideo_android;
        public string defaultAdSceneIdInterstitial_android;

        public YoMobAdSDKInfo() : base(AdSDKEnum.YoMobAdSDKInfo, false)
        {
        }
    }
}
