using System;

/// <summary>
/// What a LOADING_* notification tells the loading screen: the bar's value (0..1), the text, and
/// what to run once the bar has reached the value.
/// </summary>
public class LoadingData
{
    public float loadingValue;
    public string desc = string.Empty;
    public bool isShowDesc;
    public bool isHidden;
    public Action onComplete;
}
