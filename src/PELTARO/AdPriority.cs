/*
 * Holds one provider-name order per ad kind, copied from a mediation profile, and picks for each
 * kind the first name in order that has a ready provider. ResetOrder replaces orders from ranked
 * name maps. Providers turns names into enum values of one kind; AdDispatcher also uses it to
 * decide which loaders exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELTARO
{
    /// <summary>
    /// The order in which the providers of each kind are offered, by provider name.
    /// </summary>
    public class AdPriority
    {
        public List<string> VideoOrder;
        public List<string> InterstitialOrder;
        public List<string> WallOrder;

        public AdPriority(M_MediationProfile profile)
        {
            // The lists are copied, so later edits to the profile do not change these orders.
            VideoOrder = new List<string>(profile.Video);
            InterstitialOrder = new List<string>(profile.Interstitial);
            WallOrder = new List<string>(profile.Wall);
        }

        public void PrintInfo()
        {
            M_Logger.Log("ad priority ---- video: " + string.Join(", ", VideoOrder)
                + "; interstitial: " + string.Join(", ", InterstitialOrder)
                + "; wall: " + string.Join(", ", WallOrder));
        }

        public AdProviderVideo GetPrimeAvaiableVideoProvider(Dictionary<M_VideoProvider, AdProviderVideo> dict)
        {
            return GetPrime(VideoOrder, dict);
        }

        public AdProviderInterstitial GetPrimeAvailableInterstitialProvider(Dictionary<M_InterstitialProvider, AdProviderInterstitial> dict)
        {
            return GetPrime(InterstitialOrder, dict);
        }

        public AdProviderWall GetPrimeAvailableWallProvider(Dictionary<M_WallProvider, AdProviderWall> dict)
        {
            return GetPrime(WallOrder, dict);
        }

        /// <summary>
        /// Each list entry maps provider names to ranks, lowest first. Only the kinds "video",
        /// "interstitial" and "wall" that name a known provider of their kind are reordered.
        /// </summary>
        public bool ResetOrder(Dictionary<string, List<Dictionary<string, int>>> orderdic)
        {
            List<string> video = NewOrder<M_VideoProvider>(orderdic, "video");
            List<string> interstitial = NewOrder<M_InterstitialProvider>(orderdic, "interstitial");
            List<string> wall = NewOrder<M_WallProvider>(orderdic, "wall");
            if (video == null && interstitial == null && wall == null)
                return false;
            VideoOrder = video ?? VideoOrder;
            InterstitialOrder = interstitial ?? InterstitialOrder;
            WallOrder = wall ?? WallOrder;
            return true;
        }

        /// <summary>
        /// The providers of an order that are of this kind; other names are skipped.
        /// </summary>
        public static List<TEnum> Providers<TEnum>(List<string> order) where TEnum : struct
        {
            // Enum.IsDefined matches exact member names, so a misspelt or other-kind name is
            // dropped instead of making Parse throw; the order's sequence is kept.
            return order.Where(name => Enum.IsDefined(typeof(TEnum), name)).Select(name => (TEnum)Enum.Parse(typeof(TEnum), name)).ToList();
        }

        /// <summary>
        /// Returns the ready provider of the earliest listed name. A provider in dict whose name is
        /// missing from the order is never chosen, and the result is null when nothing matches.
        /// </summary>
        private static T GetPrime<TEnum, T>(List<string> order, Dictionary<TEnum, T> dict) where TEnum : struct where T : class
        {
            foreach (TEnum provider in Providers<TEnum>(order))
            {
                if (dict.ContainsKey(provider))
                    return dict[provider];
            }
            return null;
        }

        private static List<string> NewOrder<TEnum>(Dictionary<string, List<Dictionary<string, int>>> orderdic, string kind) where TEnum : struct
        {
            List<Dictionary<string, int>> ranks;
            if (orderdic == null || !orderdic.TryGetValue(kind, out ranks) || ranks == null)
                return null;
            // Flattens all rank maps, keeps names of this kind and sorts by rank, lowest first.
            // For example, [{DummyAd:2},{Chance:1}] gives Chance then DummyAd. OrderBy is stable,
            // so equal ranks keep their listed order.
            List<string> order = ranks.SelectMany(rank => rank).Where(pair => Enum.IsDefined(typeof(TEnum), pair.Key))
                .OrderBy(pair => pair.Value).Select(pair => pair.Key).ToList();
            // An empty result counts as no new order, so that kind keeps its old one.
            return order.Count > 0 ? order : null;
        }
    }
}
