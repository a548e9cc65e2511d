/*
 * Each ad SDK's provider implements these interfaces: a base with its SDK value, platforms and
 * Init, plus one interface per ad kind with load and show calls and result events. AdDispatcher
 * hooks its loaders to the LoadComplete events, whose first argument is the success flag, followed
 * by that kind's provider value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PELTARO
{
    public interface AdProviderBase
    {
        AdSDKEnum SDKenum { get; }
        List<RuntimePlatform> AvaliablePlatfroms { get; }
        void Init();
    }

    public interface AdProviderVideo : AdProviderBase
    {
        event Action<bool, M_VideoProvider, string> OnVideoFinished;
        event Action<bool, M_VideoProvider, string> OnVideoLoadComplete;
        M_VideoProvider VideoProvider { get; }
        bool isVideoReady(string placement = null);
        void LoadVideo(string placement = null);
        void ShowVideo(string placement = null);
    }

    public interface AdProviderInterstitial : AdProviderBase
    {
        event Action<bool, M_InterstitialProvider, string> OnInterstitialFinished;
        event Action<bool, M_InterstitialProvider, string> OnInterstitialLoadComplete;
        M_InterstitialProvider InterstitialProvider { get; }
        void LoadInterstitial(string placement = null);
        void ShowInterstitial(string placement = null);
    }

    public interface AdProviderWall : AdProviderBase
    {
        /// <summary>
        /// Unlike the other finish events, it carries a string and an int in place of a provider
        /// value.
        /// </summary>
        event Action<bool, string, int> OnWallFinished;
        event Action<bool, M_WallProvider, string> OnWallLoadComplete;
        event Action<bool> OnWallRewardDelivered;
        M_WallProvider WallProvider { get; }
        void LoadWall();
        void ShowWall();
        void GetWallReward();
        void SpendCurrency(int amount);
    }
}
