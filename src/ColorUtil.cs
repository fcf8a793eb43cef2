using UnityEngine;

/// <summary>
/// Colours written as 0-255 components.
/// </summary>
public static class ColorUtil
{
    public static Color Create(int r, int g, int b)
    {
        return new Color(r / 255f, g / 255f, b / 255f);
    }
}
