/*
 * Requests the guild event log through GuildCommand whenever the view is enabled, and rebuilds the
 * list when UpdateLogList is given the result. Pooled LogItem rows are recycled and then
 * recreated, one for each entry. Row text is built from the event type: donations use the donate
 * config, and other types use a log template filled with the event's data strings.
 */
using UnityEngine;
using PrireLin.Display;
using PureMVC.Patterns;
using PrireLin.Managers;
using System.Collections.Generic;
using NetProtocol;

public class GuildLogView : Panel {

	public Transform ListObj;
	public UIGrid ListGrid;
	public UIScrollView ListScroll;
	private void OnEnable()
	{
		Facade.Instance.SendNotification(GuildCommand.NAME, null, "GET_GUILD_EVENT_LOG");
	}


	void Start(){
		OnEnable();
	}
	public void UpdateLogList(List<GuildLogData> logList)
	{
		LogItem[] childrenLogs=ListObj.GetComponentsInChildren<LogItem>();
		foreach (LogItem item in childrenLogs) {
			Pool.Recycle(item.gameObject);
		}

		// Reverses the caller's list in place before rows are created, so rows appear in the
		// reverse of the received order.
		logList.Reverse ();
		int allDatasCount=0;
		foreach (GuildLogData log in logList) 
		{
			CreateLogView(GetEventContent(log.logData as EventInfo),allDatasCount);
			allDatasCount++;
		}

		ListGrid.Reposition ();
		// With fewer than 10 entries the scroll position is left as it is.
		if (allDatasCount<10) {
			return;
		}
		ListScroll.ResetPosition();
	}

	private void CreateLogView(string content,int index)
	{
		LogItem log=Pool.Get(ResConfig.GUILD_LOG_ITEM,ListObj).GetComponent<LogItem>();
		log.SetData (index,content);
	}

	private string GetEventContent(EventInfo info)
	{
		string time=ManagerTemplate<TimeManager>.instance.GetDateByFormat(info.time,"MM月dd HH:mm");
		if(info.type==5)//捐献
		{
			// For donations, data[0] is the donor's name and data[1] is the donate type parsed as
			// an int. Type 2 switches the wording.
			int donateType=int.Parse(info.data[1]);
			Config.GuildDonate donateInfo=ManagerTemplate<GuildManager>.instance.GetGuildDonateConfig(donateType);
			string personReward=donateInfo.personRewardCurrency[0].value.ToString();
			string guildReward=donateInfo.guildRewardCurrency[0].value.ToString();
			string content="[00ff00]"+time + "  "+info.data[0]+"[-]捐献了[00ff00]10[-]万金币,获得帮贡[00ff00]"+personReward+"[-]，帮会资金增加[00ff00]"+guildReward+"[-]";
			if(donateType==2)
			{
				content="[00ff00]"+time + "  "+info.data[0]+"[-]捐献了[00ff00]10[-]元宝,获得帮贡[00ff00]"+personReward+"[-]，帮会资金增加[00ff00]"+guildReward+"[-]";
			}
			return content;
		}
		Config.GuildLog data=ManagerTemplate<GuildManager>.instance.GetData(info.type);
		// Wraps each data string in color tags in place, changing the event passed in, before the
		// strings fill the template.
		for(int i=0;i<info.data.Length;i++)
		{
			info.data[i]="[00ff00]"+info.data[i]+"[-]";
		}
		string str = "[00ff00]"+time+"  "+"[-]"+TipsUtil.GetTipsInfo(data.logContent, info.data);
		return str;

	}
	/// <summary>
	/// Builds the same donation sentence from a GuildDonateList, looking up the donor's name by
	/// member id.
	/// </summary>
	private string GetDonateContent(GuildDonateList info)
	{
		Config.GuildDonate donateInfo=ManagerTemplate<GuildManager>.instance.GetGuildDonateConfig(info.donate_type);
		string personReward=donateInfo.personRewardCurrency[0].value.ToString();
		string guildReward=donateInfo.guildRewardCurrency[0].value.ToString();
		string content="[00ff00]"+ManagerTemplate<GuildManager>.instance.getMemberInfo(info.member_id).name+"[-]捐献了[00ff00]10[-]万金币,获得帮贡[00ff00]"+personReward+"[-]，帮会资金增加[00ff00]"+guildReward+"[-]";
		if(info.donate_type==2)
		{
		 content="[00ff00]"+ManagerTemplate<GuildManager>.instance.getMemberInfo(info.member_id).name+"[-]捐献了[00ff00]10[-]元宝,获得帮贡[00ff00]"+personReward+"[-]，帮会建设值增加[00ff00]"+guildReward+"[-]";
		}
		return content;
	}
}
