/*
 * Declares a wall provider for Android and iOS whose load and reward calls do nothing, and
 * IsWallReady always returns false. ShowWall only forwards to ShowContentPlacement. The Handle
 * methods log each response and turn balance results into OnWallFinished and spend results into
 * OnWallRewardDelivered. virtualCurrency keeps the currency name from the latest successful
 * balance response, so a later balance failure can report it.
 */
using System;
using System.Collections.Generic;
using PELTARO;
using UnityEngine;

namespace PELTARO
{

	public class TapjoyProvider :AdProviderWall
    {
        private string placementName;

        /// <summary>
        /// Only HandleConnectSuccess sets this; HandleConnectFailure leaves it unchanged.
        /// </summary>
        public bool isTapjoyConnected = false;
        public static bool isContentReadyForPlacement = false;

        /// <summary>
        /// Holds an empty string until a successful balance response stores a currency name.
        /// </summary>
        private string virtualCurrency = string.Empty;
		
		/// <summary>
		/// Every event starts with an empty handler, so it can be raised with no subscribers.
		/// </summary>
		public event System.Action<bool,string,int>OnWallFinished = (a,b,c) => {};
		public event System.Action<bool,M_WallProvider,string>OnWallLoadComplete= (a,b,c) => {};
		public event System.Action<bool>OnWallRewardDelivered = (a) => {};
		
		private List<RuntimePlatform> _AvailablePlatforms = new List<RuntimePlatform>(){ RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };

		public AdSDKEnum SDKenum 
		{
			get
			{
				return AdSDKEnum.TapjoyAdSDKInfo;
			}
		}

        public void Init()
        {
        }

        public void LoadWall()
        {
        }

        public void ShowWall()
        {
            ShowContentPlacement();
        }

        public void GetWallReward()
        {
        }

        public void SpendCurrency(int amount)
        {
        }


        public bool IsWallReady
        {
            get
            {
                return false;
            }
        }


        public void RequestForContent()
        {
        }
		

        public void ShowContentPlacement()
        {
        }


        public void TapjoyGetCurrencyBalance()
        {
        }

        public void TapjoySpendCurrency(int amount)
        {
        }

        public M_WallProvider WallProvider
        {
            get
            {
                return M_WallProvider.Tapjoy;
            }
        }

        public List<RuntimePlatform> AvaliablePlatfroms
        {
            get
            {
                return _AvailablePlatforms;
            }
        }

        //Handle connect to Tapjoy servers success response
        public void HandleConnectSuccess()
        {
            Debug.Log("Tapjoy Handle Connect Success");
            isTapjoyConnected = true;
        }

        //Handle connect to Tapjoy servers failure response
        public void HandleConnectFailure()
        {
            Debug.Log("Tapjoy Handle Connect Failure");
        }

        //Handle Currency Award Succeeded response
        public void HandleAwardCurrencyResponse(string currencyName, int balance)
        {
            M_Logger.Log("Tapjoy HandleAwardCurrencySucceeded: currencyName: " + currencyName + ", balance: " + balance);
        }

        //Handle Currency Award Failed response
        public void HandleAwardCurrencyResponseFailure(string error)
        {
            M_Logger.Log("Tapjoy HandleAwardCurrencyResponseFailure: " + error);
        }

        //Handle Get Currency Balance Succeeded response
        public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
        {
            M_Logger.Log("Tapjoy HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);
            // Stored so that HandleGetCurrencyBalanceResponseFailure can report the same currency
            // name.
            virtualCurrency = currencyName;
            // The current balance, not an amount just earned, is reported as the wall result.
            OnWallFinished(true, currencyName, balance);
        }

        //Handle Get Currency Balance Failed response
        public void HandleGetCurrencyBalanceResponseFailure(string error)
        {
            M_Logger.Log("Tapjoy HandleGetCurrencyBalanceResponseFailure: " + error);
            // Reports the last stored currency name, or an empty string if no balance call has
            // succeeded yet, with an amount of 0.
            OnWallFinished(false, virtualCurrency, 0);
        }

        //Handle Spend Currency Succeeded response
        public void HandleSpendCurrencyResponse(string currencyName, int balance)
        {
            M_Logger.Log("Tapjoy HandleSpendCurrencyResponse: currencyName: " + currencyName + ", balance: " + balance);
            // Any successful spend counts as a delivered reward, whatever the remaining balance.
            OnWallRewardDelivered(true);
        }

        //Handle Spend Currency Failed response
        public void HandleSpendCurrencyResponseFailure(string error)
        {
            M_Logger.Log("Tapjoy HandleSpendCurrencyResponseFailure: " + error);
            OnWallRewardDelivered(false);
        }

        /// <summary>
        /// Earned currency is only logged and raises no event.
        /// </summary>
        public void HandleEarnedCurrency(string currencyName, int amount)
        {
            M_Logger.Log("Tapjoy HandleEarnedCurrency: currencyName: " + currencyName + ", amount: " + amount);
        }
        
        /// <summary>
        /// The three video handlers only log, and raise no events.
        /// </summary>
        public void HandleVideoStart()
        {
            M_Logger.Log("Tapjoy HandleVideoStarted");
        }

        public void HandleVideoError(string status)
        {
            M_Logger.Log("Tapjoy HandleVideoError, status: " + status);
        }

        public void HandleVideoComplete()
        {
            M_Logger.Log("Tapjoy HandleVideoComplete");
        }
    }
}
