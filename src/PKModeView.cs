using UnityEngine;
using PrireLin.Managers;

/// <summary>
/// The PK mode button of the player info bar: its icon shows the current mode (one sprite per
/// mode number); a change of target makes the mode flash briefly.
/// </summary>
public class PKModeView : MonoBehaviour
{
    public UISprite spMode;
    public string[] modeSprites = new string[0];
    public GameObject counter;
    public float counterTime = 2f;

    public void RefleshPKModeIcon()
    {
        int mode = ManagerTemplate<PKModeManager>.instance.CurrentMode;
        if (spMode != null && mode >= 0 && mode < modeSprites.Length)
        {
            spMode.spriteName = modeSprites[mode];
        }
    }

    /// <summary>
    /// Shows the mode hint for counterTime seconds.
    /// </summary>
    public void PKModeShowCounter()
    {
        if (counter == null)
        {
            return;
        }
        counter.SetActive(true);
        CancelInvoke("HideCounter");
        Invoke("HideCounter", counterTime);
    }

    private void HideCounter()
    {
        counter.SetActive(false);
    }
}
