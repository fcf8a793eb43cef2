/*
 * Shows the recharge-rebate tab from NewActivityManager.nContiueReInfoResp: current and maximum
 * day and percent, the recharged gold, and the activity dates.
 */
using UnityEngine;
using NetProtocol;
using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;
public class NewRechargeRebate : NewActivityChild 
{
	public UILabel CurrDayLab;
	public UILabel CurrRebateRateLab;
	public UILabel MaxDayLab;
	public UILabel MaxRebateRateLab;
	public UILabel GoldLab;
	public UILabel ActivityDateLab;
	public UIButton findDescBtn;
	public UIButton PayBtn;
	private ContinueRechargeInfo resp;

	void Start()
	{
		Pool.GetComponent<UIEventListener>(PayBtn).onClick = e=> {
			Facade.Instance.SendNotification("recharge_show_panel");
		};

		Pool.GetComponent<UIEventListener>(findDescBtn).onClick = OnShowTip;
	}
	void OnShowTip( GameObject go)
	{
		// Reads resp as cached by OnUpdatePanel, which runs on every enable; Find returns null
		// when no config row has the response's activity id.
		OperateActivityData info = NewActivityManager.instance.operateActivityConfigTbl.data.Find(e=>e.id ==  resp.activity_id);
		string spDesc = info.specialDesc.Replace ("~n", "\n");
		TextTip.show ("[00ff00]详细信息[-]\n\n" + spDesc, go.transform, go.transform.position , false);
	}

	protected override void OnUpdatePanel ()
	{
		// Takes the manager's current response on each refresh, and the fields below read it, so
		// it must be non-null.
		if(resp != NewActivityManager.instance.nContiueReInfoResp)
		{
			resp = NewActivityManager.instance.nContiueReInfoResp;
		}
		CurrDayLab.text = resp.current_day.ToString();
		CurrRebateRateLab.text =resp.current_percent.ToString() + "%";
		MaxDayLab.text = resp.max_day.ToString();
		MaxRebateRateLab.text = resp.max_percent.ToString() + "%";
		GoldLab.text = resp.recharge_money.ToString();

		ActivityDateLab.text = "活动时间：" + TimeManager.instance.GetDateMD(resp.start_time)
			+ "~"  + TimeManager.instance.GetDateMD(resp.end_time);
	}

}
