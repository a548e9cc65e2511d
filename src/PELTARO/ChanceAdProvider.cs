/*
 * Chance provider for both interstitials and videos on Android and iPhone. The private callbacks
 * keep one readiness flag per ad type and relay each outcome through the provider events with a
 * null extra string. Load and Show have empty bodies, so readiness changes only through those
 * callbacks.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


namespace PELTARO
{
	public class ChanceAdProvider : AdProviderInterstitial,AdProviderVideo,AdProviderBase
	{
        #region ADProviderBase

        private List<RuntimePlatform> _AvaliablePlatfroms = new List<RuntimePlatform>() { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };

        public AdSDKEnum SDKenum
        {
            get { return AdSDKEnum.ChanceAdSDKInfo; }
        }

        public void Init() { }

        #endregion

        #region ADProviderInterstitial
        /// <summary>
        /// Cleared on a failure callback and when the shown ad closes.
        /// </summary>
        private bool _IsInterstitialReady = false;

        public event Action<bool, M_InterstitialProvider,string> OnInterstitialFinished = delegate { };//params: is success

        public event Action<bool, M_InterstitialProvider, string> OnInterstitialLoadComplete = delegate { };//params: is success

        public void LoadInterstitial(string placement = null) {}

        public void ShowInterstitial(string placement = null) {}

        public bool IsInterstitialReady
        {
            get { return _IsInterstitialReady; }
        }
        public M_InterstitialProvider InterstitialProvider
        {
            get { return M_InterstitialProvider.Chance; }
        }
        public List<RuntimePlatform> AvaliablePlatfroms
        {
            get { return _AvaliablePlatfroms; }
        }

        private void onInterstitialAdClose(string message)
        {
            _IsInterstitialReady = false;
            // A close always reports success, regardless of how the ad ended.
            OnInterstitialFinished(true, M_InterstitialProvider.Chance, null);
        }

        /// <summary>
        /// A failure is reported through the load event, not the finish event.
        /// </summary>
        private void onInterstitialFail(string message)
        {
            _IsInterstitialReady = false;
            OnInterstitialLoadComplete(false, M_InterstitialProvider.Chance, null);
        }

        /// <summary>
        /// Showing changes no state; readiness stays true until the close callback.
        /// </summary>
        private void onInterstitialShow(string message)
        {
        }

        private void onInterstitialReady(string message)
        {
            _IsInterstitialReady = true;
            OnInterstitialLoadComplete(true, M_InterstitialProvider.Chance, null);
        }
        #endregion


        #region ADProviderVideo
        private bool m_init = false;
        private bool _IsVideoReady = false;

        public event Action<bool, M_VideoProvider,string> OnVideoFinished = delegate { };//params: is success

        public event Action<bool, M_VideoProvider,string> OnVideoLoadComplete = delegate { };//params: is success

        public void LoadVideo(string placement = null) { }

        public void ShowVideo(string placement = null) { }

        public bool IsVideoReady 
        {
            get { return _IsVideoReady; }
        }

        public M_VideoProvider VideoProvider
        {
            get { return M_VideoProvider.Chance; }
        }

        /// <summary>
        /// The placement argument is ignored; readiness is tracked per provider, not per placement.
        /// </summary>
        public bool isVideoReady(string placement = null) 
        {
            return IsVideoReady;
        }

        /// <summary>
        /// Becomes true once video is cached; the finished event clears it.
        /// </summary>
        private void onVideoCachedEvent()
        {
            _IsVideoReady = true;
            OnVideoLoadComplete(true, M_VideoProvider.Chance,null);
        }

        /// <summary>
        /// Relays the SDK's success flag unchanged, after clearing readiness.
        /// </summary>
        private void onVideoFinishedEvent(bool succeed)
        {
            _IsVideoReady = false;
            OnVideoFinished(succeed, M_VideoProvider.Chance,null);
        }

        #endregion
	}
}
