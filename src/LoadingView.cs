using UnityEngine;

/// <summary>
/// The loading screen (UI/Prefab/Loading/LoadingPanel): progress bar, step text and a hint.
/// </summary>
public class LoadingView : MonoBehaviour
{
    public UISlider progressBar;
    public UILabel txtDesc;
    public UILabel txtHint;
}
