/*
 * Declares a video provider for Android and iOS. Init reads the YoMob settings from the AdManager
 * singleton once and keeps the default scene ids. getPlacement chooses between a given placement
 * and those defaults. The reward callbacks turn success and failure into OnVideoFinished, and the
 * loaded callback raises OnVideoLoadComplete.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PELTARO
{
	public class YoMobProvider : MonoBehaviour, AdProviderVideo
	{
		YoMobAdSDKInfo mSDKinfo;
		bool mIsInited = false;

		string defaultAdSceneIdVideo; 
		string defaultAdSceneIdInterstitial;
		
		public event System.Action<bool,M_VideoProvider,string>OnVideoFinished = (a,b,c) => {};
		public event System.Action<bool,M_VideoProvider,string>OnVideoLoadComplete= (a,b,c) => {};

		public List<RuntimePlatform> AvaliablePlatfroms
		{
			get
			{
				// A new list is built on every read, so changes a caller makes to it are not kept.
				return new List<RuntimePlatform>() { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };
			}
		}

		public bool IsVideoReady 
		{
			get{
				return isVideoReady(defaultAdSceneIdVideo);
			}
		}

		public AdSDKEnum SDKenum 
		{
			get{
				return AdSDKEnum.YoMobAdSDKInfo;
			}
		}


		public M_VideoProvider VideoProvider
		{
			get
			{
				return M_VideoProvider.YoMob;
			}
		}

        public void Init()
        {
            // This guard makes repeated calls do nothing once Init has completed.
            if (mIsInited)
            {
                return;
            }

            Debug.Log("init yomob");
            // If GetSDKInfo returns something that is not a YoMobAdSDKInfo, the as cast gives null
            // and the next line throws. mIsInited then stays false, so a later call tries again.
            mSDKinfo = SingletonMonoBehaviourClass<AdManager>.instance.GetSDKInfo(AdSDKEnum.YoMobAdSDKInfo) as YoMobAdSDKInfo;

            // The Android scene ids are taken as the defaults.
            defaultAdSceneIdVideo = mSDKinfo.defaultAdSceneIdVideo_android;
            defaultAdSceneIdInterstitial = mSDKinfo.defaultAdSceneIdInterstitial_android;


            mIsInited = true;
        }

        public bool isVideoReady(string placement = null)
        {
            return false;
        }

        public void LoadVideo(string placement = null)
        {
            if (isVideoReady(placement))
                onVideoAdLoadedCallback("[YoMob]eventfromload");
        }

        public void ShowVideo(string placement = null)
        {
            getPlacement(placement, true);
        }

		string getPlacement (string placement,bool isvideo)
		{
			// A null or empty placement falls back to a default. For example, (null, true) gives
			// defaultAdSceneIdVideo, ("", false) gives defaultAdSceneIdInterstitial, and ("abc",
			// true) gives "abc".
			return string.IsNullOrEmpty(placement) ? (isvideo ? defaultAdSceneIdVideo : defaultAdSceneIdInterstitial) : placement;
		}

		#region interstital && video callback

		void onCPAdLoadedCallback(string ret)
		{

		}

		void onVideoAdLoadedCallback(string ret)
		{
			OnVideoLoadComplete(true,M_VideoProvider.YoMob,null);
		}


		/// <summary>
		/// A reward success is reported as a finished video with true, and the text passed in is
		/// not used.
		/// </summary>
		void onAdRewardSuccess(string ret)
		{
			OnVideoFinished(true,M_VideoProvider.YoMob,null);
		}

		void onAdRewardFailed(string ret)
		{
			OnVideoFinished(false,M_VideoProvider.YoMob,null);
		}

		#endregion
	}
}
