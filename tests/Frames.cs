using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Frames
{
    public const float Frame = 1f / 60f;

    public static void Run(float seconds)
    {
        for (int i = 0; i < (int)Math.Round(seconds * 60); i++)
            Player.Tick(Frame);
    }

    /// <summary>Draws a frame, taps the button on screen and draws the next; returns what was shown.</summary>
    public static IList<string> TapAd()
    {
        Player.Tick(Frame);
        IList<string> shown = Player.Buttons;
        Player.Click();
        Player.Tick(Frame);
        return shown;
    }
}
