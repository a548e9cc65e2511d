// Stand-in for NGUI, the UI plug-in that the game's scripts use: outside code that no package
// registry serves. Only the members that the scripts call.
using System.Globalization;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public static class NGUIText
{
    /// <summary>Parses the six hex digits RRGGBB that start at offset into an opaque colour.</summary>
    public static Color ParseColor(string text, int offset)
    {
        return new Color(Channel(text, offset), Channel(text, offset + 2), Channel(text, offset + 4), 1f);
    }

    static float Channel(string text, int offset)
    {
        return int.Parse(text.Substring(offset, 2), NumberStyles.HexNumber) / 255f;
    }
}
