/*
 * Coordinates ad display across several provider SDKs for interstitials, rewarded videos and offer
 * walls. Init loads a mediation profile, turns it into an AdPriority ranking and hands that to the
 * AdDispatcher singleton, which Update steps about once a second. Each Show call picks the
 * top-ranked available provider for that ad type, subscribes a finish handler and sets the static
 * IsShowingAd flag. The finish handler then relays a result to this class's public events,
 * unsubscribes and reports back to the dispatcher. Only one ad of any type can be started while
 * the flag is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PELTARO
{
    /// <summary>
	/// Singleton for Media Advanced - containing APIs for mobile SDKs integration
	/// </summary>
	[MacroDependency("LOG_CISAD")]
    public class AdManager : BaseManager<AdManager, AdSDKInfo, AdSDKEnum>
    {
        /// <summary>
        /// Provider ranking built from the mediation profile; stays null until Init finds a
        /// profile, and ReorderProviderPriority does nothing while it is null.
        /// </summary>
        public AdPriority mPriority;
        // active ad provider
        Dictionary<string, List<Dictionary<string, int>>> _remoteConfigCache;
        /// <summary>
        /// Provider whose ad is on screen, kept so the finish handlers can name it and unsubscribe
        /// from it; video and interstitial are cleared on finish, the wall provider is not.
        /// </summary>
        AdProviderVideo m_CurrentVideoProvider = null;
        AdProviderInterstitial m_CurrentInterstitialProvider = null;
        AdProviderWall m_CurrentWallProvider = null;
        /// <summary>
        /// Seconds accumulated since the last dispatcher step; Update resets it to zero once it
        /// reaches one second.
        /// </summary>
        float _Interval = 0f;
        bool _CarrierInterstitialEnable = true;
        bool _CarrierVideoEnable;
        bool _CarrierWallEnable = true;

		// ad notifications
		public event Action<M_InterstitialFinishResult> OnInterstitialFinished = delegate(M_InterstitialFinishResult obj) {};
		/// <summary>
		/// Each event starts with an empty delegate, so the handlers can invoke it without checking
		/// for null subscribers.
		/// </summary>
		public event Action<M_InterstitialLoadResult> OnInterstitialLoadComplete = delegate(M_InterstitialLoadResult obj) {};
		public event Action<M_InterstitialLeftApplicationResult> OnInterstitialLeftApplication = delegate(M_InterstitialLeftApplicationResult obj) {};
		public event Action<M_VideoFinishResult> OnVideoFinished = delegate(M_VideoFinishResult obj) {};
		public event Action<M_VideoLoadResult> OnVideoLoadComplete = delegate(M_VideoLoadResult obj) {};
		public event Action<M_VideoLeftApplicationResult> OnVideoLeftApplication = delegate(M_VideoLeftApplicationResult obj) {};
		public event Action<M_WallFinishResult> OnWallFinished = delegate(M_WallFinishResult obj) {};
		public event Action<M_WallLoadResult> OnWallLoadComplete = delegate(M_WallLoadResult obj) {};
		public event Action<M_WallLeftApplicationResult> OnWallLeftApplication = delegate(M_WallLeftApplicationResult obj) {};
        public event Action<bool> OnWallRewardDelivered = delegate (bool obj) { };
        private const string LOG_PREFIX = "[AdMgr]";
        private const string LOG_FORMAT = "<color=yellow>{0}</color>";
        /// <summary>
        /// static
        /// </summary>
        public static bool IsShowingAd { get; private set; }

        /// <summary>
        /// Keeps the manager's GameObject alive across scene loads, so its state and event
        /// subscriptions survive a scene change.
        /// </summary>
        protected override void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
        }
        /// <summary>
        /// initialize API with the mediation profile
        /// </summary>
        public void Init(string profileId = null)
        {
            // Order matters: the manager base is set up and the SDK config copied into M_Settings
            // before profiles are read from it.
            InitManager();
            M_Settings.Instance.CopySDKConfigToMSettings(this);
            M_MediationProfile profile = InitProfile(profileId);
            // Without a matching profile, mPriority and the dispatcher stay uninitialised.
            if (null == profile) return;
            mPriority = new AdPriority(profile);
            mPriority.PrintInfo();
            if (AdDispatcher.Instance.Init(mPriority))
            {
            }
        }

        /// <summary>
        /// With a null or empty id, returns the first profile whose platform is Android, the value
        /// hard-set below. Otherwise returns the first profile with an equal Id on any platform.
        /// Returns null when nothing matches.
        /// </summary>
        private M_MediationProfile InitProfile(string profileId)
        {
            //load settings
            M_MediationProfile profile = null;
            M_Settings.Instance.LoadProfiles();
            //get current profile
            RuntimePlatform platform = RuntimePlatform.Android;
            foreach (var p in M_Settings.Instance.Profiles)
            {
                if (string.IsNullOrEmpty(profileId))//Profile ID doesn't exist, find the profile with the same platform and the first one. 
                {
                    if (p.Platform.Equals(platform))
                    {
                        profile = p;
                        break;
                    }
                }
                else//Profile ID exists, find the profile with the same ID to do initializing or not, ignore the platform.
                {
                    if (p.Id.Equals(profileId))
                    {
                        profile = p;
                        break;
                    }
                }
            }
            return profile;
        }

        /// <summary>
        /// Throttles dispatcher work to one Step per second or more. With 0.3 s frames, the total
        /// reaches 1.2 on the fourth frame, Step runs and the 0.2 s surplus is discarded by the
        /// reset.
        /// </summary>
        void Update()
        {
            _Interval += Time.deltaTime;
            if (_Interval < 1.0f)
                return;
            AdDispatcher.Instance.Step();
            _Interval = 0f;

            // Prefetching is switched on over local network and off over carrier data; when the
            // network is unreachable the last setting is left as it was.
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                ChartboostProvider.SetShouldPrefetchVideoContent(true);
            else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                ChartboostProvider.SetShouldPrefetchVideoContent(false);
        }
        #region for editor provider dropdown list
        /// <summary>
        /// Checks a single SDK directly, bypassing priority and the IsShowingAd gate; an SDK
        /// without a registered video provider reports false.
        /// </summary>
        public bool SDKIsVideoReady(AdSDKEnum sdk, string placement = null)
        {
            AdProviderVideo provider = AdDispatcher.Instance.GetVideoProvider(sdk);
            if (provider != null)
                return provider.isVideoReady(placement);
            return false;
        }
        /// <summary>
        /// The interstitial variants of these per-SDK helpers return false for every SDK.
        /// </summary>
        public bool SDKIsInterstitialReady(AdSDKEnum sdk, string placement = null)
        {
            return false;
        }
        /// <summary>
        /// True means a video provider was found and asked to show, not that an ad actually
        /// appeared; IsShowingAd is not set on this path.
        /// </summary>
        public bool SDKshowVideo(AdSDKEnum sdk, string placement = null)
        {
            AdProviderVideo provider = AdDispatcher.Instance.GetVideoProvider(sdk);
            if (provider != null)
            {
                provider.ShowVideo(placement);
                return true;
            }
            return false;
        }
        public bool SDKshowInterstitial(AdSDKEnum sdk, string placement = null)
        {
            return false;
        }

        public bool SDKloadVideo(AdSDKEnum sdk, string placement = null)
        {
            AdProviderVideo provider = AdDispatcher.Instance.GetVideoProvider(sdk);
            if (provider != null)
            {
                provider.LoadVideo(placement);
                return true;
            }
            return false;
        }
        public bool SDKloadInterstitial(AdSDKEnum sdk, string placement = null)
        {
            return false;
        }

        #endregion

        /// <summary>
        /// False while another ad is showing or the device has no network; otherwise the dispatcher
        /// decides.
        /// </summary>
        public bool IsInterstitialReady
        {
            get
            {
                if (IsShowingAd)
                    return false;
                if (Application.internetReachability == NetworkReachability.NotReachable)
                    return false;
                return AdDispatcher.Instance.HasInterstitial();
            }
        }
        public bool IsVideoReady
        {
            get
            {
                if (IsShowingAd)
                    return false;
                if (Application.internetReachability == NetworkReachability.NotReachable)
                    return false;
                return AdDispatcher.Instance.HasVideo();
            }
        }
        /// <summary>
        /// Unlike the other two, this ignores IsShowingAd and checks only reachability and the
        /// dispatcher.
        /// </summary>
        public bool IsWallReady
        {
            get
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                    return false;
                return AdDispatcher.Instance.HasWall();
            }
        }

        /// <summary>
        /// Returns the chosen provider's enum name, or null when an ad is already showing, the
        /// dispatcher has none, or the priority finds no available provider.
        /// </summary>
        public string ShowInterstitial()
        {
            if (IsShowingAd)
                return null;

            if (!AdDispatcher.Instance.HasInterstitial())
            {
                return null;
            }

            // The dispatcher's available-provider dictionary is ranked through mPriority, so the
            // highest-priority ready provider wins.
            m_CurrentInterstitialProvider = mPriority.GetPrimeAvailableInterstitialProvider(AdDispatcher.Instance.AvailableInterstitialDict);
            if (m_CurrentInterstitialProvider == null)
            {
                return null;
            }
            else
            {
                // Subscribing before ShowInterstitial means a finish callback raised during the
                // show call is still caught.
                m_CurrentInterstitialProvider.OnInterstitialFinished += HandleOnInterstitialFinished;
                m_CurrentInterstitialProvider.ShowInterstitial();
                // Cleared by HandleOnInterstitialFinished or when the app resumes from pause.
                IsShowingAd = true;
                return m_CurrentInterstitialProvider.InterstitialProvider.ToString();
            }
        }
        /// <summary>
        /// Same gate, selection and subscription sequence as ShowInterstitial, applied to video
        /// providers.
        /// </summary>
        public string ShowVideo()
        {
            if (IsShowingAd)
                return null;
            if (!AdDispatcher.Instance.HasVideo())
            {
                return null;
            }
            m_CurrentVideoProvider = mPriority.GetPrimeAvaiableVideoProvider(AdDispatcher.Instance.AvailableVideoDict);
            if (m_CurrentVideoProvider == null)
            {
                return null;
            }
            else
            {
                m_CurrentVideoProvider.OnVideoFinished += HandleOnVideoFinished;
                m_CurrentVideoProvider.ShowVideo();
                IsShowingAd = true;
                return m_CurrentVideoProvider.VideoProvider.ToString();
            }
        }

        /// <summary>
        /// Same sequence for walls; m_CurrentWallProvider stays set after the wall finishes, so the
        /// reward calls below can still reach it.
        /// </summary>
        public string ShowWall()
        {
            if (IsShowingAd)
                return null;

            if (!AdDispatcher.Instance.HasWall())
            {
                return null;
            }
            m_CurrentWallProvider = mPriority.GetPrimeAvailableWallProvider(AdDispatcher.Instance.AvailableWallDict);
            if (m_CurrentWallProvider == null)
            {
                return null;
            }
            else
            {
                m_CurrentWallProvider.OnWallFinished += HandleOnWallFinished;
                m_CurrentWallProvider.ShowWall();
                IsShowingAd = true;
                return m_CurrentWallProvider.WallProvider.ToString();
            }
        }

        /// <summary>
        /// Asks the most recently shown wall provider for its reward; only logs if no wall has been
        /// shown yet.
        /// </summary>
        public void GetWallReward()
        {
            if (m_CurrentWallProvider != null)
            {
                m_CurrentWallProvider.GetWallReward();
            }
            else
            {
                M_Logger.Log("get reward failed!");
            }
        }
        /// <summary>
        /// Subscribes a fresh delivery handler on each call; that handler removes itself the first
        /// time it fires.
        /// </summary>
        public void SpendCurrencyWall(int amount)
        {
            if (m_CurrentWallProvider != null)
            {
                m_CurrentWallProvider.OnWallRewardDelivered += HandleOnWallRewardDelivered;
                m_CurrentWallProvider.SpendCurrency(amount);
            }
            else
            {
                M_Logger.Log("Current wall provider is null");
            }
        }
        /// <summary>
        /// Turns a provider's boolean load outcome into a result object, attaching error code 0
        /// "Internal error" when loading failed.
        /// </summary>
        public void VideoLoadComplete(M_VideoProvider provider, bool state)
        {
            M_VideoLoadResult result;
            if (state)
            {
                result = new M_VideoLoadResult(provider);
            }
            else
            {
                M_Error error = new M_Error(0, "Internal error");
                result = new M_VideoLoadResult(provider, error);
            }
            OnVideoLoadComplete.Invoke(result);
        }
        /// <summary>
        /// Interstitial counterpart of VideoLoadComplete, with the same error code 0 on failure.
        /// </summary>
        public void InerstitialLoadComplete(M_InterstitialProvider provider, bool state)
        {
            M_InterstitialLoadResult result;
            if (state)
            {
                result = new M_InterstitialLoadResult(provider);
            }
            else
            {
                M_Error error = new M_Error(0, "Internal error");
                result = new M_InterstitialLoadResult(provider, error);
            }
            OnInterstitialLoadComplete.Invoke(result);
        }
        public void ClearCache()
        {
        }

        /// <summary>
        /// Logs each file in the directory (not subdirectories) and returns their total in
        /// megabytes.
        /// </summary>
        public float DebugCacheFileInfo(string directory)
        {
            float totalSize = 0.0f;
            var di = new DirectoryInfo(directory);
            FileInfo[] files = di.GetFiles();
            M_Logger.Log("ad mediation ---- The directory " + di.Name + " contains the following files:");
            foreach (FileInfo info in files)
            {
                M_Logger.Log("ad mediation ---- The size of " + info.Name + " is " + info.Length / 1024 + " KB");
                // Integer division by 1024 runs first, then float division. A 1,572,864-byte file
                // gives 1536 and then 1.5 MB; a 1500-byte file logs as 1 KB above.
                totalSize += info.Length / 1024 / 1024f;
            }
            M_Logger.Log("The sum of file sizes in mega bytes under path " + directory + " is " + totalSize.ToString("0.00") + " MB");
            return totalSize;
        }

        /// <summary>
        /// Logs the size first, then deletes the directory recursively; a missing directory is
        /// silently skipped.
        /// </summary>
        public void DeleteCachePath(string dir)
        {
            if (System.IO.Directory.Exists(dir))
            {
                M_Logger.Log("Chartboost video cache path is: " + dir);
                float ret = DebugCacheFileInfo(dir);
                Directory.Delete(dir, true);
                M_Logger.Log(ret.ToString("0.00") + " MB under " + dir + " deleted.");
            }
        }

        /// <summary>
        /// Pausing calls ClearCache only when no ad is showing; resuming always clears IsShowingAd,
        /// which also releases the gate for interstitials and videos.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                if (!IsShowingAd)
                {
                    ClearCache();
                }
            }
            else
            {
                //Chartboost did not send an event after finishing, use this as the callback to reset the flag
                if (IsShowingAd)
                    IsShowingAd = false;
            }
        }

        void OnApplicationQuit()
        {
            ClearCache();
        }

        /// <summary>
        /// Replaces the ranking with the given order and pushes it to the dispatcher only when
        /// ResetOrder reports success.
        /// </summary>
        public void ReorderProviderPriority(Dictionary<string, List<Dictionary<string, int>>> orderdic)
        {
            if (mPriority == null) return;
            if (mPriority.ResetOrder(orderdic))
            {
                if (AdDispatcher.Instance.ApplyAdPriority(mPriority))
                {
                }
            }
        }

        /// <summary>
        /// Handles the end of a video: notifies subscribers, then unsubscribes, tells the
        /// dispatcher which provider finished and releases the gate. If a subscriber throws, the
        /// remaining steps are skipped and the exception is logged.
        /// </summary>
        private void HandleOnVideoFinished(bool IsSucceeded, M_VideoProvider provider, string extra = null)
        {
            try
            {
                M_VideoFinishResult result;
                if (IsSucceeded)
                {
                    // The result names m_CurrentVideoProvider's VideoProvider; the provider
                    // argument is not used.
                    result = new M_VideoFinishResult(m_CurrentVideoProvider.VideoProvider, extra);
                }
                else
                {
                    M_Error error = new M_Error(0, "Internal error");
                    result = new M_VideoFinishResult(m_CurrentVideoProvider.VideoProvider, error, extra);
                }

                OnVideoFinished.Invoke(result);
                m_CurrentVideoProvider.OnVideoFinished -= HandleOnVideoFinished;
                AdDispatcher.Instance.FinishVideo(m_CurrentVideoProvider.VideoProvider);
                m_CurrentVideoProvider = null;
                IsShowingAd = false;
            }
            catch (Exception e)
            {
                Debug.Log("onVideoFinish exception:" + e.Message + " " + e.StackTrace);
            }
        }

        /// <summary>
        /// Same sequence as the video handler, without the try/catch, so an exception from a
        /// subscriber propagates to the provider that raised the event.
        /// </summary>
        private void HandleOnInterstitialFinished(bool IsSucceeded, M_InterstitialProvider provider, string extra)
        {
            M_InterstitialFinishResult result;
            if (IsSucceeded)
            {
                result = new M_InterstitialFinishResult(m_CurrentInterstitialProvider.InterstitialProvider);
            }
            else
            {
                M_Error error = new M_Error(0, "Internal error");
                result = new M_InterstitialFinishResult(m_CurrentInterstitialProvider.InterstitialProvider, error);

            }
            OnInterstitialFinished.Invoke(result);
            m_CurrentInterstitialProvider.OnInterstitialFinished -= HandleOnInterstitialFinished;
            AdDispatcher.Instance.FinishInterstitial(m_CurrentInterstitialProvider.InterstitialProvider);
            m_CurrentInterstitialProvider = null;
            IsShowingAd = false;
        }
        /// <summary>
        /// Public, unlike the other finish handlers. It reports the currency name and quantity in
        /// both success and failure results.
        /// </summary>
        public void HandleOnWallFinished(bool IsSucceeded, string currencyName, int currencyQuantity)
        {
            M_WallFinishResult result;
            if (IsSucceeded)
            {
                result = new M_WallFinishResult(m_CurrentWallProvider.WallProvider, currencyName, currencyQuantity);
            }
            else
            {
                M_Error error = new M_Error(0, "Internal error");
                result = new M_WallFinishResult(m_CurrentWallProvider.WallProvider, currencyName, currencyQuantity, error);
            }
            OnWallFinished.Invoke(result);
            m_CurrentWallProvider.OnWallFinished -= HandleOnWallFinished;
            AdDispatcher.Instance.FinishWall(m_CurrentWallProvider.WallProvider);
            IsShowingAd = false;
        }
        /// <summary>
        /// Unsubscribes before relaying, so each SpendCurrencyWall call produces at most one
        /// relayed delivery.
        /// </summary>
        private void HandleOnWallRewardDelivered(bool isSuccessful)
        {
            if (m_CurrentWallProvider != null)
            {
                m_CurrentWallProvider.OnWallRewardDelivered -= HandleOnWallRewardDelivered;
            }
            this.OnWallRewardDelivered(isSuccessful);
        }

        public void SetAdEnable(bool video, bool interstitial, bool wall)
        {
            AdDispatcher.Instance.SetAdEnable(video, interstitial, wall);
        }
        /// <summary>
        /// The forwarding call reorders the flags to video, interstitial, wall, which is the
        /// dispatcher's order.
        /// </summary>
        public void SetCarrierEnable(bool interstitialEnable, bool videoEnable, bool wallEnable)
        {
            AdDispatcher.Instance.SetCarrierEnable(videoEnable, interstitialEnable, wallEnable);
        }

		/// <summary>
		/// Calls are removed at compile time unless LOG_CISAD is defined, so the info argument
		/// isn't even evaluated.
		/// </summary>
		[System.Diagnostics.Conditional("LOG_CISAD")]
		public static void Log(object info)
		{
			Debug.Log(LOG_PREFIX + info.ToString());
		}

        private void OnChanceAdSDKInfoActiveChanged(AdSDKInfo info)
        {
        }

        private void OnChanceAdSDKInfoSettingChanged(AdSDKInfo info)
        {
        }

        private void OnChartboostAdSDKInfoActiveChanged(AdSDKInfo info)
        {
        }

        private void OnMeiZuAdSDKInfoActiveChanged(AdSDKInfo info)
        {
        } 
        
        /// <summary>
        /// Instantiates the TapjoyUnity prefab from Resources and renames the clone, dropping the
        /// "(Clone)" suffix. It is parented under the ThirdPartSdk object when one exists,
        /// otherwise it stays at scene root.
        /// </summary>
        private GameObject TapjoyCreatePrefab()
        {
            GameObject go = Instantiate(Resources.Load("TapjoyUnity", typeof(GameObject))) as GameObject;
            go.name = "TapjoyUnity";
            GameObject parent = GameObject.Find("ThirdPartSdk");//name is constant, Change the name both, or cannot find the node which is the parent of adsdk gameobject.
            if (null != parent)
            {
                go.transform.SetParent(parent.transform);
            }
            return go;
        }
        private void OnTapjoyAdSDKInfoActiveChanged(AdSDKInfo info)
        {          
        }

        private void OnWZAdSDKInfoActiveChanged(AdSDKInfo info)
        {
        }
    }
}
