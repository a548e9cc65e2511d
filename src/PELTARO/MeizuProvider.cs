/*
 * Declares an Android interstitial provider whose Init, LoadInterstitial and ShowInterstitial do
 * nothing and whose IsInterstitialReady always returns true. Its private callback methods, each
 * taking a message string, turn ready, fail and close notices into OnInterstitialLoadComplete or
 * OnInterstitialFinished.
 */
using System;
using System.Collections.Generic;
using PELTARO;
using UnityEngine;

namespace PELTARO
{

	public class MeizuProvider :AdProviderInterstitial
	{

		public event System.Action<bool,M_InterstitialProvider,string>OnInterstitialFinished = (a,b,c) => {};
		public event System.Action<bool,M_InterstitialProvider,string>OnInterstitialLoadComplete= (a,b,c) => {};

		private List<RuntimePlatform> _AvaliablePlatfroms = new List<RuntimePlatform> { RuntimePlatform.Android };

		public AdSDKEnum SDKenum 
		{
			get
			{
				return AdSDKEnum.MeiZuAdSDKInfo;
			}
		}

		/// <summary>
		/// Closing the ad is reported as a successful finish, and the message text is not used.
		/// </summary>
		private void onInterstitialAdClose(string message)
		{
			OnInterstitialFinished(true,M_InterstitialProvider.Meizu,null);
		}

		/// <summary>
		/// A failure is reported through the load-complete event with false, not through the
		/// finished event.
		/// </summary>
		private void onInterstitialFail(string message)
		{
			OnInterstitialLoadComplete(false,M_InterstitialProvider.Meizu,null);
		}

		/// <summary>
		/// The show notice raises no event.
		/// </summary>
		private void onInterstitialShow(string message)
		{
		}

		private void onInterstitialReady(string message)
		{
			OnInterstitialLoadComplete(true,M_InterstitialProvider.Meizu,null);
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
                return true;
            }
        }

        public M_InterstitialProvider InterstitialProvider
        {
            get
            {
                return M_InterstitialProvider.Meizu;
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
