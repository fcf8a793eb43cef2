/*
 * Runs an info box for scene 5010001 that shows the scene name, remaining entries, a double-time
 * countdown and a fixed schedule line, refreshed once a second. SetSelf is the switch: in that
 * scene it activates the box and starts the repeating UpdateInfo, and elsewhere it hides the box
 * and stops it. Enabling the box shows the quit button in that scene, and disabling it always
 * hides the button. The quit button sends a leave notification, and a toggle button slides the box
 * out and back.
 */
using System;
using UnityEngine;
using NetProtocol;

using Obj = UnityEngine.Object;
using PureMVC.Patterns;
using Config;

//双倍时间差
public class GoldenMineInfo : MonoBehaviour{

	public UILabel title;
	public UIButton btnQuitMap;
	public UIButton btn;
	public UILabel context;
	public TweenPosition tween;
	private bool IsHide = false;
	
	void Start(){
		Pool.GetComponent<UIEventListener>(btn).onClick = Tween;
		Pool.GetComponent<UIEventListener>(btnQuitMap).onClick = OnClickbtnQuitMap;
	}

	public void SetSelf()
	{
		if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId == 5010001)
		{
			this.gameObject.SetActive(true);
			// The first refresh comes after 1 second, then one every second until CancelInvoke
			// runs in the other branch.
			InvokeRepeating("UpdateInfo", 1, 1);
		}
		else
		{
			this.gameObject.SetActive(false);
			if (IsInvoking("UpdateInfo"))
			{
				CancelInvoke("UpdateInfo");
			}
		}
	}

	void OnEnable()
	{
		if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId == 5010001)
		{
			btnQuitMap.gameObject.SetActive(true);
		}
	}

	void OnDisable()
	{
		btnQuitMap.gameObject.SetActive(false);
	}

	void UpdateInfo(){
		SetContext();
	}

	void SetContext(){
		title.text = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneName;

		// The numerator changes color once remaining reaches zero or below. The label is
		// reassigned here each tick, so the += lines below append to a fresh string.
		if (ManagerTemplate<DungeonManager>.instance.timesResp.max_times - ManagerTemplate<DungeonManager>.instance.timesResp.times > 0)
		{
			context.text = "[f9d5a1]剩余次数：" + "[20ff00]" + (ManagerTemplate<DungeonManager>.instance.timesResp.max_times - ManagerTemplate<DungeonManager>.instance.timesResp.times) + "/" +ManagerTemplate<DungeonManager>.instance.timesResp.max_times;
			context.text += "\n";
		}
		else
		{
			context.text = "[f9d5a1]剩余次数：" + "[FF0000]" + (ManagerTemplate<DungeonManager>.instance.timesResp.max_times - ManagerTemplate<DungeonManager>.instance.timesResp.times) + "[20ff00]/" + ManagerTemplate<DungeonManager>.instance.timesResp.max_times;
			context.text += "\n";
		}

		

		if (ManagerTemplate<DungeonManager>.instance.stateResp.state == 0)
		{
			context.text += "[f9d5a1]双倍时间：" + "[ff0000]" + "未开启\n";
		}else{
			// The countdown is stateResp.time minus the current server seconds, formatted by
			// TimeFormat_Full. A state of 0 shows the not-open text instead.
			string text = TimeManager.TimeFormat_Full(ManagerTemplate<DungeonManager>.instance.stateResp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec());
			context.text += "[f9d5a1]双倍时间：" + "[20ff00]" + text + "\n";
		}

		context.text += "[f9d5a1]每日22-24点开启双倍";
	}


	void Tween(GameObject go)
	{
		// IsHide decides the direction of the next click. Forward hides the box and turns the
		// button target 180 degrees on Y, and reverse restores both.
		if (!IsHide)
		{
			IsHide = true;
			tween.PlayForward();
			btn.tweenTarget.transform.localEulerAngles = new Vector3(0,180f,0); 

			btn.GetComponent<TweenScale>().PlayForward();
			btn.GetComponent<TweenPosition>().PlayForward();
		}
		else
		{
			IsHide = false;
			tween.PlayReverse();
			btn.tweenTarget.transform.localEulerAngles = new Vector3(0,0,0); 

			btn.GetComponent<TweenScale>().PlayReverse();
			btn.GetComponent<TweenPosition>().PlayReverse();
		}

	}

	/// <summary>
	/// 退出副本按键
	/// </summary>
	void OnClickbtnQuitMap(GameObject go)
	{

		Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_BOSSHOME_LEAVE");
	}

}
