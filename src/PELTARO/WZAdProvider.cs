/*
 * Declares an Android interstitial provider on a MonoBehaviour whose Init, LoadInterstitial and
 * ShowInterstitial do nothing and whose IsInterstitialReady always returns false. Its private
 * callback methods, each taking a message string, turn ready, failed and close notices into
 * OnInterstitialLoadComplete or OnInterstitialFinished.
 */
using UnityEngine;
using System.Collections.Generic;
using PELTARO;

namespace PELTARO
{
	public class WZAdProvider : MonoBehaviour, AdProviderInterstitial
	{
		private bool _IsInitialized;
		
		/// <summary>
		/// Every event starts with an empty handler, so the callbacks can raise it with no
		/// subscribers.
		/// </summary>
		public event System.Action<bool,M_InterstitialProvider,string>OnInterstitialFinished = (a,b,c) => {};
		public event System.Action<bool,M_InterstitialProvider,string>OnInterstitialLoadComplete = (a,b,c) => {};
		private List<RuntimePlatform> _AvaliablePlatfroms = new List<RuntimePlatform>(){ RuntimePlatform.Android };

		public AdSDKEnum SDKenum 
		{
			get
			{
				return AdSDKEnum.WZAdSDKInfo;
			}
		}

		void onInterstitialAdReady(string message)
		{
			OnInterstitialLoadComplete(true,M_InterstitialProvider.WZAd,null);
		}

		void onInterstitialAdShow(string message)
		{
	
		}

		/// <summary>
		/// A failure is reported through the load-complete event with false, not through the
		/// finished event.
		/// </summary>
		void onInterstitialAdFailed(string message)
		{
			OnInterstitialLoadComplete(false,M_InterstitialProvider.WZAd,null);
		}

		/// <summary>
		/// Closing the ad counts as a successful finish; the message text is not used.
		/// </summary>
		void onInterstitialAdClose(string message)
		{
			OnInterstitialFinished(true,M_InterstitialProvider.WZAd,null);
		}

        public void Init()
        {
        }

        public void LoadInterstitial(string placement = null)
        {
        }

        public void ShowInterstitial(string placement = null)
        {
        }

        public bool IsInterstitialReady
        {
            get
            {
                return false;
            }
        }

        public M_InterstitialProvider InterstitialProvider
        {
            get
            {
                return M_InterstitialProvider.WZAd;
            }
        }

        public List<RuntimePlatform> AvaliablePlatfroms
        {

            get
            {
                return _AvaliablePlatfroms;
            }
        }

    }
}
