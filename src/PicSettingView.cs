/*
 * Binds the display settings: guild and team masking and the shown-player count live in
 * autoAtkData, and camera zoom lives in soundData. OnEnable loads all four values into the
 * controls, and each handler writes its value back as soon as it changes.
 */
using UnityEngine;

public class PicSettingView : MonoBehaviour {
    public UIToggle MaskGuildTog;
    public UIToggle MaskTeamTog;
    public UISlider SliderZoom;
    public UISlider SliderCountPlayer;

	// Use this for initialization
	void Start () {
        Pool.GetComponent<UIEventListener>(MaskGuildTog).onClick = OnClickMaskGuild;
        Pool.GetComponent<UIEventListener>(MaskTeamTog).onClick = OnClickMaskTeam;
	}

    void OnClickMaskTeam(GameObject go) {
        // A checked toggle stores 1 and an unchecked one stores 0; OnEnable treats only 1 as
        // checked.
        SettingManager.instance.autoAtkData.IsMaskTeam = !MaskTeamTog.value ? 0 : 1;
    }

    void OnClickMaskGuild(GameObject go) {
        SettingManager.instance.autoAtkData.IsMaskGuild = !MaskGuildTog.value ? 0 : 1;
    }

    public void OnZoomChange() {
        // Work is skipped when the value is unchanged, so the camera is resized and reset only on
        // a real change.
        if (SettingManager.instance.soundData.ZoomValue != SliderZoom.value) {
            SettingManager.instance.soundData.ZoomValue = SliderZoom.value;
            // Maps slider 0..1 to orthographic size 0.6..0.4. For example, 0 gives 0.6, 0.5 gives
            // 0.5 and 1 gives 0.4, so a higher value zooms in.
            Camera.main.orthographicSize = (1 - SettingManager.instance.soundData.ZoomValue) * 0.2f + 0.4f;
            ManagerTemplate<MapSceneManager>.instance.GetMapCreator().RestCamera();
        }
    }

    public void OnPlayerCountChange() {
        // Maps slider 0..1 to 10..50 players, with the cast truncating. For example, 0.5 gives 30
        // and 0.26 gives 20.4, which becomes 20.
        SettingManager.instance.autoAtkData.PlayerCountValue = (int)(SliderCountPlayer.value * 40 + 10);
    }

    void OnEnable() {
        MaskGuildTog.value = SettingManager.instance.autoAtkData.IsMaskGuild == 1;
        MaskTeamTog.value = SettingManager.instance.autoAtkData.IsMaskTeam == 1;

        SliderZoom.value = SettingManager.instance.soundData.ZoomValue;
        // Inverse of OnPlayerCountChange, so 30 maps to 0.5. Dividing by 40f keeps the result
        // fractional.
        SliderCountPlayer.value = (SettingManager.instance.autoAtkData.PlayerCountValue - 10) / 40f;
    }

}
