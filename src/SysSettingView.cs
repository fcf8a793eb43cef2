/*
 * Settings panel. Start attaches the button handlers, and each OnEnable loads the three volume
 * sliders from SettingManager and shows the Kuaifa button only when SDKManager reports that SDK.
 * Slider callbacks write the new value back into soundData and dispatch UPDATE_SOUND_SETTING. The
 * buttons switch to role selection, open the close-game panel and close settings, call the
 * jailbreak helper's Setting, or open the Kuaifa user centre.
 */
using UnityEngine;
using PrireLin.Managers;

public class SysSettingView : MonoBehaviour 
{
	public UIButton BtnNewAvatar ;
	public UIButton BtnExitGame ;
	public UIButton BtnGotoGroup;

	public UIButton BtnKuaifa;

	public UISlider SliderMusic ;
	public UISlider SliderSound ;
	public UISlider SliderVoice ;

	void Awake()
	{
		// The group button is hidden and the exit button takes its position. Start still attaches
		// a handler to the hidden button.
		BtnGotoGroup.gameObject.SetActive(false);
		BtnExitGame.gameObject.transform.localPosition = BtnGotoGroup.gameObject.transform.localPosition;
	}

	// Use this for initialization
	void Start ()
	{
		Pool.GetComponent<UIEventListener>(BtnExitGame).onClick = OnClickExit;
		Pool.GetComponent<UIEventListener>(BtnNewAvatar).onClick = OnClickNew;
		Pool.GetComponent<UIEventListener>(BtnGotoGroup).onClick = OnClickGotoGroup;
		Pool.GetComponent<UIEventListener>(BtnKuaifa).onClick = OnClickKuaifa;
	} 
	private void OnClickKuaifa(GameObject go)
	{
		ManagerTemplate<SDKManager>.instance.OpenUserCenter_Kuaifa();
	}
	public void OnMusicChange()
	{
		// The value is dispatched only when it differs, so setting a slider to the stored value,
		// as OnEnable does, sends no event.
		if(SettingManager.instance.soundData.MusicValue != SliderMusic.value)
		{
			SettingManager.instance.soundData.MusicValue = SliderMusic.value;
			EventManager.instance.DispatchEvent(MusicManager.instance,"UPDATE_SOUND_SETTING");
		}

	}
	public void OnSoundChange()
	{
		if(SettingManager.instance.soundData.SoundValue != SliderSound.value)
		{
			SettingManager.instance.soundData.SoundValue = SliderSound.value;
			EventManager.instance.DispatchEvent(MusicManager.instance,"UPDATE_SOUND_SETTING");
		}
	}
	public void OnVoiceChange()
	{
		if(SettingManager.instance.soundData.VoiceValue != SliderVoice.value)
		{
			SettingManager.instance.soundData.VoiceValue = SliderVoice.value;
			EventManager.instance.DispatchEvent(MusicManager.instance,"UPDATE_SOUND_SETTING");
		}
	}
	private void OnClickGotoGroup(GameObject go)
	{
		// Nothing happens when no helper instance exists.
		if(IOSJailbreakSDKHelper.instance != null)
		{
			IOSJailbreakSDKHelper.instance.Setting();
		}
	}
	void OnClickNew(GameObject go)
	{
		StateMachine.Instance.Init<PreGameState>("SelectRole",0.5f);
	}

	void OnClickExit(GameObject go)
	{
		// The close-game panel is opened before the settings panel closes.
		BackPanel._instance.OpenCloseGamePanel();

		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Setting/SettingPanel");
	}
	void OnEnable()
	{
		SliderMusic.value = SettingManager.instance.soundData.MusicValue;
		SliderSound.value = SettingManager.instance.soundData.SoundValue;
		SliderVoice.value = SettingManager.instance.soundData.VoiceValue;

		BtnKuaifa.gameObject.SetActive(ManagerTemplate<SDKManager>.instance.IsKuaifaSDK());
	}
}
