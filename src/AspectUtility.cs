using UnityEngine;

/// <summary>
/// Fits the UI to the screen: the design is 1280x720; a screen of another aspect is fitted on its
/// limiting side. The resulting scale is kept for the views that place themselves by it.
/// </summary>
public static class AspectUtility
{
    public const float DESIGN_WIDTH = 1280f;
    public const float DESIGN_HEIGHT = 720f;

    /// <summary>
    /// Scale of the design to the screen (1 on a 1280x720 screen).
    /// </summary>
    public static float scale = 1f;

    public static void AdaptiveUI()
    {
        if (Screen.width <= 0 || Screen.height <= 0)
        {
            return;
        }
        scale = Mathf.Min(Screen.width / DESIGN_WIDTH, Screen.height / DESIGN_HEIGHT);
    }
}
