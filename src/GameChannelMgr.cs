/*
 * Holds the settings of the build's distribution channel as a lazily created singleton. The
 * constructor parses the main channel name and reads the sub-channel ID from GameChannel, picks
 * the matching entry from the Settings/ChannelConfigVO JSON list, and then loads that entry's
 * in-app purchase item file. Almost every property afterwards reads a field of the chosen config
 * entry, so that entry must be resolved before anything else runs. The announcement flag is the
 * exception: it is asked of the remote-config proxy on each read.
 */
using TALNORIX;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通路管理類
/// </summary>
public class GameChannelMgr
{
    #region 單例

    /// <summary>
    /// Created on the first read of SharedInstance, so that first read pays for parsing the channel
    /// name and loading two JSON files.
    /// </summary>
    private static GameChannelMgr m_instance = null;
    public static GameChannelMgr SharedInstance
    {
        get
        {
            if (m_instance == null)
                m_instance = new GameChannelMgr();
            return m_instance;
        }
    }
    #endregion

    public enum CHANNELS
    {
        iOS = 0,
        GooglePlay = 1,
        Tencent = 2,
        ChineseSMS_Payment = 3,
        ChineseSpecialPayment = 4,
        GameWorks = 5,
        ChineseOfficial = 6,
        NewChinaAndroid = 7
    }

    private string m_subChannelID = string.Empty;
    /// <summary>
    /// The chosen entry from the channel config list. Every property except CurrentChannel,
    /// CurrentSubChannelID and IapItems reads through it.
    /// </summary>
    private ChannelConfigVO m_config;
    private CHANNELS m_currentChannel;
    /// <summary>
    /// Starts as an empty list and is replaced wholesale by InitIapItems during construction.
    /// </summary>
    private List<IapItemVO> m_iapItems = new List<IapItemVO>();

    #region Constructor

    /// <summary>
    /// 建構式
    /// </summary>
    public GameChannelMgr()
    {
        // Enum.Parse without the ignoreCase flag is case-sensitive, so the GameChannel.Channel
        // string must match a CHANNELS member name exactly or an ArgumentException stops
        // construction. A numeric string parses to the member with that explicit value.
        m_currentChannel = (CHANNELS)System.Enum.Parse(typeof(CHANNELS), GameChannel.Channel);
        m_subChannelID = GameChannel.SubChannel;

        // Entries are matched on m_id against the sub-channel ID. The first match wins and the
        // loop stops, so a later entry with the same ID is never used.
        List<ChannelConfigVO> channelList = GameUtils.DeserializeJsonFile<List<ChannelConfigVO>>("Settings/ChannelConfigVO");
        for (int i = 0; i < channelList.Count; i++)
        {
            ChannelConfigVO channelConfig = channelList[i];
            if (channelConfig.m_id == m_subChannelID)
            {
                m_config = channelConfig;
                break;
            }
        }
        // Clearing the temporary list after the search leaves m_config intact, because m_config
        // still references the chosen entry object.
        channelList.Clear();

        // Must come after the search, because InitIapItems reads IapItemFileName and IapItemIDs
        // from m_config.
        InitIapItems();

        Debug.Log("current channel is: " + m_currentChannel.ToString());
        Debug.Log("current sub channel is: " + m_subChannelID);
    }

    private string InitSubKey()
    {
        switch (CurrentChannel)
        {
            case CHANNELS.iOS:
                return "iOS";
            case CHANNELS.GooglePlay:
                return "GooglePlay";
            case CHANNELS.Tencent:
                return "Tencent";
            case CHANNELS.ChineseSMS_Payment:
            case CHANNELS.ChineseSpecialPayment:
                return "ChinaMobile";
            case CHANNELS.GameWorks:
                return "GameWorks";
            case CHANNELS.ChineseOfficial:
                return "TapTap";
            case CHANNELS.NewChinaAndroid:
                return "TapTap";

        }
        return "iOS";
    }

    /// <summary>
    /// Replaces m_iapItems with the list loaded from "Settings/" plus the configured file name,
    /// then copies IDs across by position, so item i gets IapItemIDs[i]. With five items and three
    /// IDs, items 0–2 receive IDs and items 3–4 keep whatever m_smsId the JSON gave them. IDs
    /// beyond the item count are ignored.
    /// </summary>
    private void InitIapItems()
    {
        m_iapItems = GameUtils.DeserializeJsonFile<List<IapItemVO>>("Settings/" + IapItemFileName);
        for (int i = 0; i < m_iapItems.Count; i++)
        {
            if (i < IapItemIDs.Length)
            {
                m_iapItems[i].m_smsId = IapItemIDs[i];
            }
        }
        // Display prices are refreshed in a separate pass that runs after every ID has been
        // assigned.
        for (int i = 0; i < m_iapItems.Count; i++)
        {
            m_iapItems[i].RefreshDesplayPrice();
        }
    }

    #endregion

    #region Properties

    /// <summary>
    /// 取得主玩度平台
    /// </summary>
    public CHANNELS CurrentChannel
    {
        get
        {
            return m_currentChannel;
        }
    }
    /// <summary>
    /// 取得子玩度平台
    /// </summary>
    public string CurrentSubChannelID
    {
        get
        {
            return m_subChannelID;
        }
    }
    /// <summary>
    /// 此玩度平台 是否允許看影片廣告
    /// </summary>
    public bool AllowVideoAD
    {
        get
        {
            // A missing array and an empty array both count as not allowed. One or more listed ad
            // types enables video ads.
            return CurrentVedioAd == null ? false : CurrentVedioAd.Length > 0;
        }
    }
    /// <summary>
    /// 取得此玩度平台允許的影片廣告類型
    /// </summary>
    public VedioAdType[] CurrentVedioAd
    {
        get
        {
            return m_config.VidelAds;
        }
    }
    /// <summary>
    /// 此玩度平台 是否允許全螢幕廣告開啟
    /// </summary>
    public bool AllowFullScreenAD
    {
        get
        {
            // Same rule as AllowVideoAD: a null or empty array gives false.
            return CurrentFullScreenAD == null ? false : CurrentFullScreenAD.Length > 0;
        }
    }
    /// <summary>
    /// 取得此玩度平台允許開啟的全螢幕廣告開啟
    /// </summary>
    public FullScreenAdType[] CurrentFullScreenAD
    {
        get
        {
            return m_config.FullScreenAds;
        }
    }
    /// <summary>
    /// 此玩度平台 是否允許禮包
    /// </summary>
    public bool AllowGiftpack
    {
        get
        {
            return m_config.AllowGiftpack;
        }
    }
    /// <summary>
    /// 此玩度平台 商店商品種類數量
    /// </summary>
    public int ShopItemCount
    {
        get
        {
            return m_config.ShopItemCount;
        }
    }

    /// <summary>
    /// 此玩度平台 是否允許外連網址
    /// </summary>
    public bool AllowOutsideLink
    {
        get
        {
            return m_config.AllowOutsideLink;
        }
    }

    /// <summary>
    /// 此玩度平台 是否允許KTPlay
    /// </summary>
    public bool AllowKTPlay
    {
        get
        {
            return m_config.AllowKTPlay;
        }
    }

    /// <summary>
    /// 此玩度平台 是否允許健康遊戲防沉迷
    /// </summary>
    public bool AllowHealthGameLogo
    {
        get
        {
            // True only when the channel enables the logo and
            // LocalizeMgr.SharedInstance.IsSChinese is true at the time of the read, so a language
            // change can flip the result at runtime.
            return m_config.AllowHealthGameLogo && LocalizeMgr.SharedInstance.IsSChinese;
        }
    }

    /// <summary>
    /// 取得玩度平台的代表顏色
    /// </summary>
    public Color ChannelColor
    {
        get
        {
            // The stored color string is parsed by NGUIText from character offset 0 on every read;
            // no parsed value is cached.
            return NGUIText.ParseColor(m_config.ChannelColor, 0);
        }
    }

    /// <summary>
    /// 取得玩度平台的印戳文字
    /// </summary>
    public string ChannelMark
    {
        get
        {
            return m_config.ChannelMark;
        }
    }
    /// <summary>
    /// 取得玩度平台的名稱
    /// </summary>
    public string ChannelName
    {
        get
        {
            return m_config.ChannelName;
        }
    }

    /// <summary>
    /// 此玩度平台 是否使用全域禮包
    /// </summary>
    public bool UseGlobalGiftpack
    {
        get
        {
            return m_config.UseGlobalGiftpack;
        }
    }

    /// <summary>
    /// 此玩度平台 是否允許彈出視窗
    /// </summary>
    public bool AllowPopUp
    {
        get
        {
            return m_config.AllowPopUp;
        }
    }

    /// <summary>
    /// 此玩度平台 遠端遊戲設定(機法控制)的路徑
    /// </summary>
    public string RemoteConfigPath
    {
        get
        {
            return m_config.RemoteConfigPath;
        }
    }

    /// <summary>
    /// 此玩度平台 是否允許IAP作弊驗證
    /// </summary>
    public bool AllowContinueIAPCheatTest
    {
        get
        {
            return m_config.AllowContinueIAPCheatTest;
        }
    }

    /// <summary>
    /// 此玩度平台 是否允許蘇打動作世界廣告
    /// </summary>
    public bool AllowSodaWorldAD
    {
        get
        {
            return m_config.AllowSodaWorldAD;
        }
    }

    /// <summary>
    /// 此平台 是否允許Rewarded Wall
    /// </summary>
    public bool AllowRewardedWall
    {
        get
        {
            return m_config.AllowRewardedWall;
        }
    }
    /// <summary>
    /// 此平台 是否允許評價
    /// </summary>
    public bool AllowRating
    {
        get
        {
            return m_config.AllowRating;
        }
    }

    /// <summary>
    /// 此平台 是否允許序號兌換
    /// </summary>
    public bool AllowCodeRedeem
    {
        get
        {
            return m_config.AllowCodeRedeem;
        }
    }

    /// <summary>
    /// 此平台 是否允許More Game按鈕
    /// </summary>
    public bool AllowMoreGameBtn
    {
        get
        {
            return m_config.AllowMoreGameBtn;
        }
    }

    /// <summary>
    /// 此平台 是否允許GameCenter
    /// </summary>
    public bool AllowGameCenter
    {
        get
        {
            return m_config.AllowGameCenter;
        }
    }

    /// <summary>
    /// 此平台 是否允許GooglePlayGameServises
    /// </summary>
    public bool AllowGooglePlayGameServises
    {
        get
        {
            return m_config.AllowGooglePlayGameServises;
        }
    }

    /// <summary>
    /// 此玩度平台 支付類型
    /// </summary>
    public PaymentType PaymentType
    {
        get
        {
            return m_config.PaymentType;
        }
    }

    /// <summary>
    /// 此玩度平台 登入類型
    /// </summary>
    public LoginType LoginType
    {
        get
        {
            return m_config.LoginType;
        }
    }

    /// <summary>
    /// 此玩度平台 IAP
    /// </summary>
    public string IapItemFileName
    {
        get
        {
            return m_config.IapItemFileName;
        }
    }

    /// <summary>
    /// 此玩度平台 IAP
    /// </summary>
    public string[] IapItemIDs
    {
        get
        {
            return m_config.IapItemIDs;
        }
    }

    /// <summary>
    /// 此玩度平台 提供線上觀病房
    /// </summary>
    public bool AllowWatchSickroom
    {
        get
        {
            return m_config.AllowWatchSickroom;
        }
    }

    /// <summary>
    /// 此玩度平台 提供公告
    /// </summary>
    public bool AllowAnnc
    {
        get
        {
            // Unlike the other flags, this looks up the proxy registered as "proxy_remote_config"
            // on each read and asks whether the config's AnncSwitch key is enabled. The answer
            // therefore follows the remote config rather than only the static channel file.
            var proxy = GameFacade.Instance.RetrieveProxy("proxy_remote_config") as RemoteConfigProxy;
            return proxy.IsEnable(m_config.AnncSwitch);
        }
    }

    /// <summary>
    /// 版號申請
    /// </summary>
    public bool IsGreenSwitch
    {
        get
        {
            return m_config.GreenSwitch;
        }
    }

    /// <summary>
    /// Returns the live list, so a caller that modifies it changes what every later reader sees.
    /// </summary>
    public List<IapItemVO> IapItems { get { return m_iapItems; } }

    public string UMengChannelID
    {
        get
        {
            // When the configured ID equals the marker value compared here, the returned ID
            // instead depends on the SDK manager's _channelID, translated through the table below.
            // Any other configured value is returned unchanged.
            if (m_config.UMengChannelID == "YiJie")
            {
                // The raw ID is logged before mapping so that an unmapped one can still be seen in
                // the log.
                Debug.Log("YiJie ChannelId:" + YiJieSDKMgr.instance._channelID);
                switch (YiJieSDKMgr.instance._channelID)
                {
                    case "{209918D2-438E30E0}":
                        return "ZhengYouNet";
                    case "{A526555B-B0C778C4}":
                        return "DuoDuoPay";
                    case "{9153A53B-BA45B1B8}":
                        return "LuoKuang";
                    case "{97AE00A5-F7FB521C}":
                        return "XiaoYao";
                    case "{ABC2CC00-A562FABE}":
                        return "5liyx";
                    case "{2FC37DC4-B59D492B}":
                        return "MoGe";
                    case "{D1FC4205-FCDADB9E}":
                        return "ShuoWan";
                    case "{0D1B6848-691043A4}":
                        return "YouXia";
                    case "{F50C4613-2B0D1DEE}":
                        return "HaoNiuGame";
                    case "{14F276DE-128501A3}":
                        return "BTGame";
                    case "{474BA6B8-45E663ED}":
                        return "XiaoYiTec";
                    case "{D155A439-14D003C2}":
                        return "NineDream";
                    case "{C0FA00C6-4B2A50E4}":
                        return "17173";
                    case "{18994061-3E97A0B6}":
                        return "HaoBangNet";
                    case "{7782921D-F9EBDCCF}":
                        return "YaYaGame";
                    case "{89EAA3F8-ADD96042}":
                        return "ZhiBo8";
                    case "{A7DE0BFE-7DA2AA8A}":
                        return "PaPaMovePay";
                    case "{1B8DD7DD-6FC313A1}":
                        return "XiaoCongNet";
                    case "{49934FCE-1833D16D}":
                        return "QiPaBox";
                    case "{23C6F930-A3747CC6}":
                        return "QiYou";
                    case "{D3CC11CD-6781F533}":
                        return "YunDing";
                    case "{1A7BFEC4-37B5D259}":
                        return "ZhiTongChe";
                    case "{17A40FA5-C1D3545D}":
                        return "XiaoAoGame";
                    case "{EF6FB038-337D27B4}":
                        return "DiYiApp";
                    case "{CDAB1865-5AF14186}":
                        return "QuanMingGame";
                    case "{E5EC4FC4-C3BB9088}":
                        return "PuTaoGame";
                    case "{3895A762-CBF56075}":
                        return "ShengXunGame";
                    case "{F15E2FAE-715BF541}":
                        return "5Q";
                    case "{FB589C6D-EBE9A197}":
                        return "DangLe";
                    case "{055EFE11-D0876B48}":
                        return "LeShi";
                    case "{C826E32D-4F9C1C68}":
                        return "qd010";
                    case "{B101363C-A00933D2}":
                        return "coconut";
                    case "{FC9729AE-50FCAD69}":
                        return "mumayi";
                    case "{152E84D3-CAB12856}":
                        return "jifeng";
                    case "{FA06CBE5-17C89009}":
                        return "paojiao";
                    case "{8F3AAA41-5105B8F1}":
                        return "woNiu";
                    case "{71DCD3C3-68FB7F00}":
                        return "CaoHua";
                    case "{14A1382E-C59A6F70}":
                        return "GuoPan";
                    case "{3CBECEB4-C84C816E}":
                        return "SouGou";
                    case "{90636300-3FC9CACC}":
                        return "ChongChong";
                    case "{1536DEC0-CC92A1A4}":
                        return "MeiTu";
                    case "{B2E86127-33F723DA}":
                        return "penYouWan";
                    case "{07441320-eb983fc6}":
                        return "yeShen";
                    case "{C17D5F160B3F3BFD}":
                        return "guaiMao";
                    case "{4CB4C42B-71641CB3}":
                        return "qd017";
                    // An ID not in the table falls back to the marker string itself.
                    default:
                        return "YiJie";
                }
            }
            else
                return m_config.UMengChannelID;
        }
    }
    #endregion
}
