/*
 * Holds the sprites of a health bar and a nickname label.
 */
using UnityEngine;

public class PlayerInfoView : MonoBehaviour {

    public UISprite HPBarBgSp;
    public UISprite HPBarFgSp;

    public UILabel txtNickName;
}
