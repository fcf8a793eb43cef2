/*
 * One upcoming-feature row: sets its icon through AniResManager and its description text.
 */
using UnityEngine;

using PrireLin.Managers;

public class NextFunctionItem : MonoBehaviour {
	public UISprite icon;
	public UILabel desc;

    public void setInfo(string spriteName, string descStr)
    {
        AniResManager.me.SetFunctionIcon(icon, spriteName);
        desc.text = descStr;
    }
}
