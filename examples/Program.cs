// Does the engine's part: builds the first scene, runs its frames at 60 a second, and taps the ads
// where the game's buttons would show them.
using System;
using PELTARO;
using UnityEngine;

/// <summary>
/// Creates the startup and FPS objects and prints every ad load and finish result. It then ticks
/// 1/60 s frames until both a video and an interstitial are ready, or until 1800 frames (30
/// simulated seconds) have passed. After that it asks for each ad, lets Tap click its button, and
/// prints the FPS label and the channel name.
/// </summary>
public static class Program
{
    const float Frame = 1f / 60f;

    public static void Main()
    {
        new GameObject("Game").AddComponent<GameStartup>();
        GameFPS fps = new GameObject("FPS").AddComponent<GameFPS>();
        fps.m_label = new GameObject("FPSLabel").AddComponent<UILabel>();
        fps.m_enablePrint = true;

        AdManager ads = AdManager.instance;
        ads.OnVideoLoadComplete += r => Console.WriteLine("video loaded: " + r.Provider);
        ads.OnInterstitialLoadComplete += r => Console.WriteLine("interstitial loaded: " + r.Provider);
        ads.OnVideoFinished += r => Console.WriteLine("video finished: " + r.Provider + (r.Error == null ? "" : ", " + r.Error.Message));
        ads.OnInterstitialFinished += r => Console.WriteLine("interstitial finished: " + r.Provider + (r.Error == null ? "" : ", " + r.Error.Message));

        for (int i = 0; i < 60 * 30 && !(ads.IsVideoReady && ads.IsInterstitialReady); i++)
            Player.Tick(Frame);

        Console.WriteLine("showing video: " + ads.ShowVideo());
        Tap();
        Console.WriteLine("showing interstitial: " + ads.ShowInterstitial());
        Tap();

        Console.WriteLine("FPS label: " + fps.m_label.text);
        Console.WriteLine("channel: " + GameChannelMgr.SharedInstance.ChannelName);
    }

    static void Tap()
    {
        // The first frame draws the ad's buttons so they can be listed. GUI.Button hands the click
        // to the first button drawn after Player.Click, so the tap lands on the second frame.
        Player.Tick(Frame);
        Console.WriteLine("on screen: " + string.Join(" | ", Player.Buttons));
        Player.Click();
        Player.Tick(Frame);
    }
}
