using UnityEngine;

/// <summary>
/// Small UI helpers.
/// </summary>
public static class UITools
{
    /// <summary>
    /// The sprite at a Resources path.
    /// </summary>
    public static Sprite LoadSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    /// <summary>
    /// content wrapped in a rich-text color tag, color as "#RRGGBBAA".
    /// </summary>
    public static string SetTxtContentColor(string color, string content)
    {
        return "<color=" + color + ">" + content + "</color>";
    }
}
