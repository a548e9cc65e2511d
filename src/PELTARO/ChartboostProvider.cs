/*
 * Chartboost provider for interstitials and videos on Android and iPhone. Both readiness
 * properties always return false, and this class never raises any of its events. AdManager calls
 * the static SetShouldPrefetchVideoContent every second with the current network type, and that
 * method has an empty body here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PELTARO
{
    public class ChartboostProvider : AdProviderInterstitial, AdProviderVideo, AdProviderBase
    {
        #region ADProviderBase

        private List<RuntimePlatform> _AvaliablePlatfroms = new List<RuntimePlatform>() { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };
        
        public AdSDKEnum SDKenum
        {
            get { return AdSDKEnum.ChartboostAdSDKInfo; }
        }

        public void Init() { }

        public void LoadInterstitial(string placement = null) { }
        public void ShowInterstitial(string placement = null) { }
        public void LoadVideo(string placement = null) { }
        public void ShowVideo(string placement = null) { }
        #endregion

        #region ADProviderInterstitial
        /// <summary>
        /// Constant false, so the dispatcher's readiness checks can never select this provider for
        /// interstitials.
        /// </summary>
        public bool IsInterstitialReady
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region ADProviderVideo
        /// <summary>
        /// Constant false; isVideoReady below returns this same value for every placement.
        /// </summary>
        public bool IsVideoReady
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Declared to satisfy the provider interfaces; the subscriptions made by AdManager never
        /// receive a callback from this class.
        /// </summary>
        public event Action<bool, M_InterstitialProvider, string> OnInterstitialFinished = delegate { }; //params: is success

        public event Action<bool, M_InterstitialProvider, string> OnInterstitialLoadComplete = delegate { };//params: is success

        public event Action<bool, M_VideoProvider, string> OnVideoFinished = delegate { };//params: is success

        public event Action<bool, M_VideoProvider, string> OnVideoLoadComplete = delegate { };//params: is success
        public M_InterstitialProvider InterstitialProvider
        {
            get { return M_InterstitialProvider.Chartboost; }
        }

        public M_VideoProvider VideoProvider
        {
            get { return M_VideoProvider.Chartboost; }
        }

        public bool isVideoReady(string placement = null)
        {
            return IsVideoReady;
        }

        public List<RuntimePlatform> AvaliablePlatfroms
        {
            get { return _AvaliablePlatfroms; }
        }

        /// <summary>
        /// Static, so AdManager can call it without an instance; the flag passed in is not stored.
        /// </summary>
        public static void SetShouldPrefetchVideoContent(bool shouldPrefetch)
        {
        }
    }
}
