/*
 * Formats one investment-tier marker as a bold count with a W suffix and a percent value.
 */
using UnityEngine;


public class ProgressItemView : MonoBehaviour {
    public UILabel txtProgress;
    public UILabel txtInfo;

    public void SetInfo(int progress, int value)
    {
        txtProgress.text = "[b]" + progress.ToString() + "W";
        txtInfo.text = value.ToString() + "%";
    }
}
