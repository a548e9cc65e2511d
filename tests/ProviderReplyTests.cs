/*
 * Plays several ad providers' SDK replies and gathers every event they raise into one list, then
 * checks the whole sequence in order. Tapjoy's handlers are public and are called directly; the
 * others are private and are reached through Reply by reflection. Readiness flags are read inside
 * the event handlers, so each entry records the provider's state at the moment it raised the
 * event. A reply that raises no event leaves no entry, which the final list also proves.
 */
using System.Collections.Generic;
using System.Reflection;
using PELTARO;
using Xunit;

public class ProviderReplyTests
{
    // The SDKs reach these callbacks by name, as Unity's messages do, private ones included.
    static void Reply(object provider, string callback, params object[] args)
    {
        // Only non-public instance methods are searched, so a public or unknown name yields null
        // and Invoke throws; args must match the callback's parameters.
        provider.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(provider, args);
    }

    [Fact]
    public void SDKReplies_BecomeMediationEvents()
    {
        var events = new List<string>();

        var tapjoy = new TapjoyProvider();
        tapjoy.OnWallFinished += (ok, currency, amount) => events.Add("wall " + ok + " " + currency + " " + amount);
        tapjoy.OnWallRewardDelivered += ok => events.Add("spend " + ok);
        // Success reports "Gems" and 250; the failure still reports "Gems" with 0 even though only
        // the error text is passed.
        tapjoy.HandleGetCurrencyBalanceResponse("Gems", 250);
        tapjoy.HandleGetCurrencyBalanceResponseFailure("offline");
        // Spend replies raise OnWallRewardDelivered with True or False only; the 240 does not
        // reach the event.
        tapjoy.HandleSpendCurrencyResponse("Gems", 240);
        tapjoy.HandleSpendCurrencyResponseFailure("offline");

        var heyzap = new HeyzapProvider();
        heyzap.OnVideoFinished += (ok, provider, tag) => events.Add(provider + " " + ok + " " + tag);
        // Complete gives True, incomplete gives False, and "show" raises nothing, so level3 never
        // appears.
        Reply(heyzap, "IncentivizedAdListener", "incentivized_result_complete", "level1");
        Reply(heyzap, "IncentivizedAdListener", "incentivized_result_incomplete", "level2");
        Reply(heyzap, "IncentivizedAdListener", "show", "level3");

        var chance = new ChanceAdProvider();
        chance.OnInterstitialLoadComplete += (ok, provider, extra) => events.Add("interstitial " + provider + " " + ok + " " + chance.IsInterstitialReady);
        chance.OnVideoLoadComplete += (ok, provider, extra) => events.Add("video " + provider + " " + ok + " " + chance.isVideoReady());
        // A ready reply sets readiness before the event fires, a fail reply clears it, and a
        // cached video makes isVideoReady true.
        Reply(chance, "onInterstitialReady", "");
        Reply(chance, "onInterstitialFail", "");
        Reply(chance, "onVideoCachedEvent");
        // A shown ad is used up: closing or finishing it clears readiness.
        chance.OnInterstitialFinished += (ok, provider, extra) => events.Add("closed " + provider + " " + chance.IsInterstitialReady);
        chance.OnVideoFinished += (ok, provider, extra) => events.Add("played " + provider + " " + chance.isVideoReady());
        // Becoming ready again first lets the closed entry show readiness dropping from True to
        // False.
        Reply(chance, "onInterstitialReady", "");
        Reply(chance, "onInterstitialAdClose", "");
        Reply(chance, "onVideoFinishedEvent", true);

        var admob = new AdMobProvider();
        admob.OnInterstitialFinished += (ok, provider, extra) => events.Add("closed " + provider + " " + admob.IsInterstitialReady);
        // AdMob's handlers take a sender and EventArgs; after a load, closing leaves
        // IsInterstitialReady false.
        Reply(admob, "HandleOnInterstitialLoaded", null, System.EventArgs.Empty);
        Reply(admob, "HandleOnInterstitialClosed", null, System.EventArgs.Empty);

        // Meizu's interstitial finishes when it closes, not when it shows.
        var meizu = new MeizuProvider();
        meizu.OnInterstitialFinished += (ok, provider, extra) => events.Add("closed " + provider);
        // Showing raises nothing; only closing produces "closed Meizu".
        Reply(meizu, "onInterstitialShow", "");
        Reply(meizu, "onInterstitialAdClose", "");

        // Assert.Equal on sequences checks order as well as content.
        Assert.Equal(new[]
        {
            "wall True Gems 250", "wall False Gems 0", "spend True", "spend False",
            "Heyzap True level1", "Heyzap False level2",
            "interstitial Chance True True", "interstitial Chance False False", "video Chance True True",
            "interstitial Chance True True", "closed Chance False", "played Chance False",
            "closed AdMob False", "closed Meizu",
        }, events);
    }
}
