/*
 * Shows the continue-recharge tab: one gold amount for each reward tier, the player's current
 * recharge amount, and either the activity dates or an ended message. Tier configs are looked up
 * by 1-based level, and the response comes from NewActivityManager.continueRechargeResp.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using NetProtocol;

public class NewContinueRechargeView : NewActivityChild
{
	public UIButton recharge;
	public UISprite backIndex;
	public UILabel date;
	public List<ClonePrefab> cpList;
	public List<UILabel> labelList;
	public UILabel currentLabel;
	private List<CurrencyOption> _currencyList;

	/// <summary>
	/// Built once on the first read from cpList and reused afterwards; labelList must hold at least
	/// as many labels as this list has entries.
	/// </summary>
	private List<CurrencyOption> currencyList
	{
		get
		{
			if (_currencyList == null)
			{
				_currencyList = new List<CurrencyOption>();
				cpList.ForEach(e => {
					_currencyList.Add(e.GetObject<CurrencyOption>(true));
				});
			}
			return _currencyList;
		}
	}

	public ClonePrefab currentCP;

	private CurrencyOption currentCurrency
	{
		get
		{
			return currentCP.GetObject<CurrencyOption>(true);
		}
	}

	protected override void OnUpdatePanel ()
	{
		date.text = string.Empty;

		Pool.GetComponent<UIEventListener> (recharge).onClick = go => {
			Facade.Instance.SendNotification("recharge_show_panel");
		};

		Config.ContinueRechargeRewardConfig rewardData = null;

		CurrencyParam parm = null;

		for (int i = 0; i < currencyList.Count; i++)
		{
			// Tier i+1 feeds slot i, and a tier with no config leaves its slot as it was.
			rewardData = NewActivityManager.instance.GetContinueRechargeRewardConfig(i + 1);
			if (rewardData == null)
				continue;
			parm = CurrencyParam.Create("gold", rewardData.rechargeMoney);
			parm.valueLabel = labelList[i];
			parm.useMaskColor = true;
			parm.maskColor = Color.green;
			currencyList[i].Init(parm);
		}

		GetContinueRechargeResp info = NewActivityManager.instance.continueRechargeResp;
		// With no response the date stays empty and the current amount is not updated.
		if(info == null)
		{
			return;
		}
		parm = CurrencyParam.Create("gold", info.recharge_money);
		parm.valueLabel = currentLabel;
		parm.useMaskColor = true;
		parm.maskColor = Color.green;
		currentCurrency.Init(parm);
		// Status 1 shows the start~end dates; any other status shows the ended text.
		if(NewActivityManager.instance.continueRechargeResp.status == 1)
		{
			date.text = "活动时间:" + TimeManager.GetDateBySec(info.start_time, true, "MM月dd日", string.Empty) + "~" + TimeManager.GetDateBySec(info.end_time, true, "MM月dd日", string.Empty);
		}
		else
		{
			date.text = "活动已结束";
		}
	}

	string GetIndex(int scale)
	{
		if (scale == 1) return "KF_TB_44";
		if (scale == 2) return "KF_TB_43";
		if (scale == 3) return "KF_TB_42";
		return "KF_TB_45";
	}
}
