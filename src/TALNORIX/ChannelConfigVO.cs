/*
 * Holds a build's channel settings. GameChannel names the channel and sub-channel, and
 * ChannelConfigVO holds one channel entry's switches, ad types, payment and login kinds and shop
 * data. The enums list the allowed ad, payment and login kinds.
 */
namespace TALNORIX
{
    /// <summary>
    /// The build's channel: Channel names a GameChannelMgr.CHANNELS member, SubChannel the m_id of
    /// an entry of the channel list.
    /// </summary>
    public static class GameChannel
    {
        /// <summary>
        /// These are plain static fields rather than constants, so code can change them at run
        /// time; both start as GooglePlay.
        /// </summary>
        public static string Channel = "GooglePlay";
        public static string SubChannel = "GooglePlay";
    }

    public enum VedioAdType
    {
        RewardedVideo
    }

    public enum FullScreenAdType
    {
        Interstitial
    }

    public enum PaymentType
    {
        GooglePlay,
        YiJie
    }

    public enum LoginType
    {
        GooglePlay,
        DouYu
    }

    /// <summary>
    /// One entry of the channel list in Settings/ChannelConfigVO.
    /// </summary>
    public class ChannelConfigVO
    {
        public string m_id;
        public VedioAdType[] VidelAds;
        public FullScreenAdType[] FullScreenAds;
        public bool AllowGiftpack;
        public int ShopItemCount;
        public bool AllowOutsideLink;
        public bool AllowKTPlay;
        public bool AllowHealthGameLogo;
        public string ChannelColor;
        public string ChannelMark;
        public string ChannelName;
        public bool UseGlobalGiftpack;
        public bool AllowPopUp;
        public string RemoteConfigPath;
        public bool AllowContinueIAPCheatTest;
        public bool AllowSodaWorldAD;
        public bool AllowRewardedWall;
        public bool AllowRating;
        public bool AllowCodeRedeem;
        public bool AllowMoreGameBtn;
        public bool AllowGameCenter;
        public bool AllowGooglePlayGameServises;
        /// <summary>
        /// The field shares its name with its enum type, which C# allows. Inside this class,
        /// PaymentType.GooglePlay still resolves to the enum member.
        /// </summary>
        public PaymentType PaymentType;
        /// <summary>
        /// The same name rule as PaymentType applies to LoginType.
        /// </summary>
        public LoginType LoginType;
        public string IapItemFileName;
        public string[] IapItemIDs;
        public bool AllowWatchSickroom;
        public string AnncSwitch;
        public bool GreenSwitch;
        public string UMengChannelID;
    }
}
