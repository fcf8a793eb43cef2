/*
 * Guild hall panel that switches among donate, dungeon and nuggets tabs and shows hint markers for
 * the dungeon and nuggets. Start registers a handler on toggle group 200 that initializes the
 * checked tab's panel with the matching guild level. FunexTog triggers a tab by its string key.
 * EnterDungeon checks the open state and the clear state before sending the enter request. Two
 * static helpers format second counts as clock text.
 */
using UnityEngine;
using PrireLin.Display;
using PrireLin.Managers;
using PureMVC.Patterns;
using NetProtocol;
using PureMVC.Interfaces;

public class GuildHallPanel : MonoBehaviour {
	public enum GuildPanelType{
		DONATE = 0,
		DUNGEON = 1,
		NUGGETS = 2
	}


	public GameObject nShine;
	public GameObject nShine1;

	public GameObject DonateTog;
	public GameObject DungeonTog;
	public GameObject NuggestTog;




	// Use this for initialization
	void Start () {
		// A null checked object is ignored. DONATE falls to the default branch, so its panel gets
		// no init call.
		ToggleBase.Register<NuggetsSelectBt>(200,(ToggleBase.ToggleCheckedChangedEvent<NuggetsSelectBt> e) => {
			if(e.currentCheckedObject == null) return;
			NuggetsSelectBt btn = e.currentCheckedObject;
			
			switch(btn.keyId)
			{
				case GuildPanelType.NUGGETS:
				btn.panel.GetComponent<NuggetsPanel>().init(ManagerTemplate<GuildManager>.instance.mGDGSR.lv);
				break;
				case GuildPanelType.DUNGEON:
				btn.panel.GetComponent<GuildDungeonPanel>().init(ManagerTemplate<GuildManager>.instance.guildInfo.level);
				break;
				default:
				break;
			}
		});
	}

	void OnEnable(){
		mShineHall();
	}

	public void mShineHall(){
		
		// nShine is shown only while the dungeon is open and not yet in state 2, the same state
		// EnterDungeon treats as cleared.
		if(ManagerTemplate<DungeonManager>.instance.IsOpenBossHome(9)){
			if(ManagerTemplate<GuildManager>.instance.mGDSR!=null&&ManagerTemplate<GuildManager>.instance.mGDSR.state==2){
				nShine.SetActive(false);
			}else{
				nShine.SetActive(true);
			}
		}else{
			nShine.SetActive(false);
		}



		// Without mDGSSR data the second hint stays off and isRedPoint is not called.
		if(ManagerTemplate<GuildManager>.instance.mDGSSR!= null){
			nShine1.SetActive(ManagerTemplate<GuildManager>.instance.isRedPoint());	
		}else{
			nShine1.SetActive(false);
		}

	}

	/// <summary>
	/// Gets the time string ex.
	/// 
	/// 获取时间的格式化字符串    带颜色
	/// </summary>
	/// <returns>The time string ex.</returns>
	/// <param name="timeTemp">Time temp.</param>
	public static string GetTimeStrEx(long timeTemp){
		// Negative input returns the zero text directly. Only minutes and seconds reach the
		// result: 3725 seconds yields min 2 and sec 5, each zero-padded and wrapped in NGUI color
		// tags.
		if(timeTemp<0)return "00分00秒";
		long sec = timeTemp % 60;
		long min = timeTemp / 60 % 60;
		long hour = timeTemp / 3600;
		string sec_str = string.Empty;
		string min_str = string.Empty;
		string hour_str = string.Empty;
		if (sec < 10) {
			sec_str = "0";
		}
		sec_str += sec.ToString ();
		if (min < 10) {
			min_str = "0";
		}
		min_str += min.ToString ();
		if (hour < 10) {
			hour_str = "0";
		}
		hour_str += hour.ToString ();
		string timeType = "[00ff00]"+min_str+"[-]分" + "[00ff00]"+sec_str +"[-]秒";
		return timeType;
	}
	
	/// <summary>
	/// Gets the time string.
	/// 
	/// 获取时间的格式化字符串  不带颜色
	/// </summary>
	/// <returns>The time string.</returns>
	/// <param name="timeTemp">Time temp.</param>
	public static string GetTimeStr(long timeTemp,bool IsTwo=false){
		// 3725 seconds gives 01:02:05, or 02:05 when IsTwo is set. Hours are padded to at least
		// two digits, so 100 hours prints as 100.
		if(timeTemp<0)return "00:00:00";
		long sec = timeTemp % 60;
		long min = timeTemp / 60 % 60;
		long hour = timeTemp / 3600;
		string sec_str = string.Empty;
		string min_str = string.Empty;
		string hour_str = string.Empty;
		if (sec < 10) {
			sec_str = "0";
		}
		sec_str += sec.ToString ();
		if (min < 10) {
			min_str = "0";
		}
		min_str += min.ToString ();
		if (hour < 10) {
			hour_str = "0";
		}
		hour_str += hour.ToString ();
		string timeType = hour_str + ":" + min_str + ":" + sec_str;
		if(IsTwo)
		{
			timeType = min_str + ":" + sec_str;
		}
		return timeType;
	}

	//副本按钮
	public void EnterDungeon(){

		//判断是否开启
		if(!ManagerTemplate<DungeonManager>.instance.IsOpenBossHome(9)){
			TipsManager.ShowTip("开启时间未到");
			return;
		}

		if(ManagerTemplate<GuildManager>.instance.mGDSR != null && ManagerTemplate<GuildManager>.instance.mGDSR.state==2){
			//已通关
			TipsManager.ShowTip(3809);
			return;
		}

		NetProtocol.GuildDungeonEnterReq msg = new NetProtocol.GuildDungeonEnterReq ();
		ProtocolManager.instance.SendMessage(40051,msg);
	}



	/// <summary>
	/// Keys "1" to "3" select donate, dungeon and nuggets; any other string does nothing.
	/// </summary>
	public void FunexTog(string ex){
		switch(ex)
		{
		case "1":DonateTog.GetComponent<NuggetsSelectBt>().Trigger();break;
		case "2":DungeonTog.GetComponent<NuggetsSelectBt>().Trigger();break;
		case "3":NuggestTog.GetComponent<NuggetsSelectBt>().Trigger();break;
		}
	}

}
