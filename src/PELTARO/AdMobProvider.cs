/*
 * AdMob interstitial provider for Android and iPhone that tracks readiness through two SDK event
 * handlers. Load and Show have empty bodies, so only the loaded handler sets the ready flag and
 * only the closed handler clears it. Each handler raises the matching event with a null extra
 * string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace PELTARO
{
	public class AdMobProvider : AdProviderInterstitial,AdProviderBase
	{
        #region ADProviderBase

        /// <summary>
        /// Platforms this provider reports as supported through AvaliablePlatfroms.
        /// </summary>
        private List<RuntimePlatform> _AvaliablePlatfroms = new List<RuntimePlatform>() { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };

        public AdSDKEnum SDKenum
        {
            get { return AdSDKEnum.AdMobAdSDKInfo; }
        }

        public void Init() { }

        #endregion

        #region ADProviderInterstitial
        /// <summary>
        /// Set by the loaded callback and cleared when the shown ad closes.
        /// </summary>
        private bool _IsInterstitialReady = false;

        public event Action<bool, M_InterstitialProvider, string> OnInterstitialFinished = delegate { };//params: is success

        public event Action<bool, M_InterstitialProvider,string> OnInterstitialLoadComplete = delegate { };//params: is success

        public void LoadInterstitial(string placement = null) { }

        public void ShowInterstitial(string placement = null) { }

        public bool IsInterstitialReady
        {
            get { return _IsInterstitialReady; }
        }
        public M_InterstitialProvider InterstitialProvider
        {
            get { return M_InterstitialProvider.AdMob; }
        }
        public List<RuntimePlatform> AvaliablePlatfroms
        {
            get { return _AvaliablePlatfroms; }
        }


        void HandleOnInterstitialLoaded(object sender, EventArgs args)
        {
            _IsInterstitialReady = true;
            // Readiness is set before the event fires, so a subscriber that checks
            // IsInterstitialReady sees true.
            OnInterstitialLoadComplete(true, M_InterstitialProvider.AdMob,null);
        }

        void HandleOnInterstitialClosed(object sender, EventArgs args)
        {
            _IsInterstitialReady = false;
            // A close always counts as a successful finish.
            OnInterstitialFinished(true, M_InterstitialProvider.AdMob,null);
        }
        
        #endregion

	}
}
