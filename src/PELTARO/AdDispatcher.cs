/*
 * Tracks three ad kinds: video, interstitial and wall. For each kind it keeps a list of AdLoader
 * objects that follows the current AdPriority order, plus a dictionary of the providers whose
 * loaders report ready. Init rebuilds all three kinds and applies a priority, while
 * ApplyAdPriority changes the order later and keeps loaders whose names survive. Step has to run
 * every frame: it updates each loader and refreshes the ready dictionaries that Has and the
 * manager read. Video and interstitial load results are forwarded to AdManager.instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// Keeps a loader for each provider of the priority orders and the providers that are ready to
    /// show, by kind.
    /// </summary>
    public class AdDispatcher
    {
        /// <summary>
        /// Made on the first read of Instance; the private constructor keeps it the only instance.
        /// </summary>
        private static AdDispatcher m_instance;

        public static AdDispatcher Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new AdDispatcher();
                return m_instance;
            }
        }

        private AdKind<M_VideoProvider, AdProviderVideo> m_video;
        private AdKind<M_InterstitialProvider, AdProviderInterstitial> m_interstitial;
        private AdKind<M_WallProvider, AdProviderWall> m_wall;

        private AdDispatcher()
        {
            // Building empty kinds here means the Available properties never return null before
            // Init.
            Reset();
        }

        /// <summary>
        /// Returns the kind's own dictionary, not a copy, so it changes with each Step. Init builds
        /// new kinds, so a dictionary held from before Init stops following them.
        /// </summary>
        public Dictionary<M_VideoProvider, AdProviderVideo> AvailableVideoDict { get { return m_video.Available; } }
        public Dictionary<M_InterstitialProvider, AdProviderInterstitial> AvailableInterstitialDict { get { return m_interstitial.Available; } }
        public Dictionary<M_WallProvider, AdProviderWall> AvailableWallDict { get { return m_wall.Available; } }

        private void Reset()
        {
            // Load results reach the loader, and the loader's result reaches the manager.
            m_video = new AdKind<M_VideoProvider, AdProviderVideo>((provider, loader) =>
            {
                provider.OnVideoLoadComplete += loader.OnLoadComplete;
                loader.onLoadCompleteHandler += (succeed, name) => AdManager.instance.VideoLoadComplete(name, succeed);
            });
            m_interstitial = new AdKind<M_InterstitialProvider, AdProviderInterstitial>((provider, loader) =>
            {
                provider.OnInterstitialLoadComplete += loader.OnLoadComplete;
                loader.onLoadCompleteHandler += (succeed, name) => AdManager.instance.InerstitialLoadComplete(name, succeed);
            });
            m_wall = new AdKind<M_WallProvider, AdProviderWall>((provider, loader) =>
            {
                // Wall loaders get their load results, but unlike video and interstitial their
                // outcome is not passed on to AdManager.
                provider.OnWallLoadComplete += loader.OnLoadComplete;
            });
        }

        /// <summary>
        /// Returns whether any loader was made.
        /// </summary>
        public bool Init(AdPriority priority)
        {
            // Reset throws away every loader, so Init creates and initialises a fresh loader for
            // each provider, whereas ApplyAdPriority alone reuses existing ones.
            Reset();
            return ApplyAdPriority(priority);
        }

        /// <summary>
        /// Loaders are made for new provider names and kept for names still in the orders.
        /// </summary>
        public bool ApplyAdPriority(AdPriority priority)
        {
            // A null priority leaves orders and loaders untouched and reports false.
            if (priority == null)
                return false;
            m_video.Follow(priority.VideoOrder);
            m_interstitial.Follow(priority.InterstitialOrder);
            m_wall.Follow(priority.WallOrder);
            // Counts loaders, not ready ones. A loader exists only when GetProvider gave a
            // provider, so an order naming only unavailable providers gives false.
            return m_video.Loaders.Count + m_interstitial.Loaders.Count + m_wall.Loaders.Count > 0;
        }

        public void Step()
        {
            m_video.Step();
            m_interstitial.Step();
            m_wall.Step();
        }

        public bool HasVideo()
        {
            return m_video.Has();
        }

        public bool HasInterstitial()
        {
            return m_interstitial.Has();
        }

        public bool HasWall()
        {
            return m_wall.Has();
        }

        public AdProviderVideo GetVideoProvider(AdSDKEnum sdk)
        {
            // Searches only the video loaders of the current order and returns the first one of
            // that SDK, or null when none has it.
            var loader = m_video.Loaders.Find(l => l.AdProvider.SDKenum == sdk);
            return loader == null ? null : loader.AdProvider;
        }

        public void FinishVideo(M_VideoProvider provider)
        {
            m_video.Finish(provider);
        }

        public void FinishInterstitial(M_InterstitialProvider provider)
        {
            m_interstitial.Finish(provider);
        }

        public void FinishWall(M_WallProvider provider)
        {
            m_wall.Finish(provider);
        }

        /// <summary>
        /// Each kind keeps its flag for loaders made later in Follow and also pushes it to the
        /// loaders it has now.
        /// </summary>
        public void SetAdEnable(bool video, bool interstitial, bool wall)
        {
            m_video.SetEnable(video);
            m_interstitial.SetEnable(interstitial);
            m_wall.SetEnable(wall);
        }

        /// <summary>
        /// A kind switched off here is not offered on the carrier's data network.
        /// </summary>
        public void SetCarrierEnable(bool video, bool interstitial, bool wall)
        {
            m_video.CarrierEnable = video;
            m_interstitial.CarrierEnable = interstitial;
            m_wall.CarrierEnable = wall;
        }

        /// <summary>
        /// The bookkeeping for one ad kind. m_join hooks a newly made loader to its provider's load
        /// event before the loader's Init runs.
        /// </summary>
        private class AdKind<TEnum, T>
            where TEnum : struct, IComparable
            where T : class, AdProviderBase
        {
            public readonly List<AdLoader<TEnum, T>> Loaders = new List<AdLoader<TEnum, T>>();
            public readonly Dictionary<TEnum, T> Available = new Dictionary<TEnum, T>();
            public bool Enable = true;
            public bool CarrierEnable = true;
            private readonly Action<T, AdLoader<TEnum, T>> m_join;

            public AdKind(Action<T, AdLoader<TEnum, T>> join)
            {
                m_join = join;
            }

            /// <summary>
            /// Rebuilds Loaders in the order's sequence. A loader with the same enum value is
            /// reused; otherwise GetProvider is asked, and a null provider skips that name. For
            /// example, with loaders for DummyAd and Chance and an order of just Chance, DummyAd's
            /// loader is dropped and DummyAd leaves Available.
            /// </summary>
            public void Follow(List<string> order)
            {
                var loaders = new List<AdLoader<TEnum, T>>();
                foreach (TEnum name in AdPriority.Providers<TEnum>(order))
                {
                    var loader = Loaders.Find(l => l.ProviderEnum.Equals(name));
                    if (loader == null)
                    {
                        T provider = AdLoader<TEnum, T>.GetProvider(name);
                        if (provider == null)
                            continue;
                        loader = new AdLoader<TEnum, T>(name, provider);
                        // Copying the kind's flag before Init means a disabled kind's new loader
                        // starts disabled.
                        loader.Enable = Enable;
                        m_join(provider, loader);
                        loader.Init();
                    }
                    loaders.Add(loader);
                }
                // Clears and refills rather than reassigning, because Loaders is readonly.
                Loaders.Clear();
                Loaders.AddRange(loaders);
                // ToList takes a copy of the keys, since removing from a dictionary while
                // enumerating its keys throws.
                foreach (TEnum name in Available.Keys.ToList())
                {
                    if (!Loaders.Exists(l => l.ProviderEnum.Equals(name)))
                        Available.Remove(name);
                }
            }

            /// <summary>
            /// Update runs before IsReady, so readiness reflects this frame. After a Step,
            /// Available holds exactly the ready loaders' providers.
            /// </summary>
            public void Step()
            {
                foreach (var loader in Loaders)
                {
                    loader.Update();
                    if (loader.IsReady())
                        Available[loader.ProviderEnum] = loader.AdProvider;
                    else
                        Available.Remove(loader.ProviderEnum);
                }
            }

            public bool Has()
            {
                if (!Enable || Available.Count == 0)
                    return false;
                // With the carrier switch off, the kind is hidden only while reachability is
                // ReachableViaCarrierDataNetwork; any other network state still passes here.
                return CarrierEnable || Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork;
            }

            /// <summary>
            /// Removes the name from Available at once, even when no loader has it. It can then
            /// only come back through a later Step that finds its loader ready.
            /// </summary>
            public void Finish(TEnum name)
            {
                var loader = Loaders.Find(l => l.ProviderEnum.Equals(name));
                if (loader != null)
                    loader.FinishShow();
                Available.Remove(name);
            }

            public void SetEnable(bool enable)
            {
                Enable = enable;
                foreach (var loader in Loaders)
                    loader.Enable = enable;
            }
        }
    }
}
