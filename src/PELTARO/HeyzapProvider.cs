/*
 * Declares an iOS-only video provider whose readiness checks always return false and whose Init,
 * LoadVideo and ShowVideo do nothing. The only source of events is IncentivizedAdListener, which
 * turns state strings into OnVideoFinished calls. These events are declared without an initial
 * handler.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PELTARO
{
	public class HeyzapProvider : MonoBehaviour, AdProviderVideo
	{
		List<RuntimePlatform> mAvailablePlatforms = new List<RuntimePlatform>() {
			RuntimePlatform.IPhonePlayer,
		};

		public List<RuntimePlatform> AvaliablePlatfroms 
		{
			get{
				return mAvailablePlatforms;
			}
		}
		
		public event System.Action<bool,M_VideoProvider,string>OnVideoFinished;
		public event System.Action<bool,M_VideoProvider,string>OnVideoLoadComplete;


		private static bool mInited = false;

		public AdSDKEnum SDKenum {
			get{
				return AdSDKEnum.HeyzapAdSDKInfo;
			}
		}

		public M_VideoProvider VideoProvider 
		{
			get{
				return M_VideoProvider.Heyzap;
			}
		}

        public bool IsVideoReady
        {
            get
            {
                return false;
            }
        }

        public bool isVideoReady(string placement = null)
        {
            return false;
        }

        public void Init()
		{
			
		}
		
		public void LoadVideo(string placement = null)
		{
			
		}
		
		public void ShowVideo(string placement=null)
		{
			
		}
		
		/// <summary>
		/// "incentivized_result_complete" is reported as success and
		/// "incentivized_result_incomplete" as failure. Any other state string is ignored. The tag
		/// is passed through as the third argument.
		/// </summary>
		void IncentivizedAdListener(string adState, string adTag)
		{
			switch (adState)
			{
			case "incentivized_result_complete":
				OnVideoFinished(true,M_VideoProvider.Heyzap,adTag);
				break;
			case "incentivized_result_incomplete":
				OnVideoFinished(false,M_VideoProvider.Heyzap,adTag);
				break;
			}
		}
	}
}
