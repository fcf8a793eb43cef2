/*
 * Runs an egg-breaking activity panel with three eggs that all share one cost, taken from the
 * first egg's config. _FirstInit caches the configs and wires the buttons once. _Init subscribes
 * to protocols 20051 (break result) and 20050 (times update) and to the backpack and player-info
 * events, and _Dispose removes the same listeners, so the two must stay paired. Every refresh goes
 * through updatePanel. A click plays the first effect step on its egg and sends a break request,
 * and the 20051 reply plays the reward step.
 */
using PrireLin.Managers;
using UnityEngine;

public class BreakEggPanel : Panel
{
	public EffectDan Effect;
	public UITexture egg1;
	public UITexture egg2;
	public UITexture egg3;
	public UIButton btn1;
	public UIButton btn2;
	public UIButton btn3;
	public UILabel time;
	public UILabel egg1Desc;
	public UILabel egg2Desc;
	public UILabel egg3Desc;
	public UISprite costIcon;
	public UILabel costNum;
	public UILabel times;
	public ClonePrefab costCur;
	public ClonePrefab bagCur;

	public UIButton recharge;

	/// <summary>
	/// Breaks used today, seeded from NewActivityManager on each _Init and replaced by 20050
	/// replies.
	/// </summary>
	private int usedTimes;
	private int maxTimes;

	private Config.CfgBreakEgg cfgBE1;
	private Config.CfgBreakEgg cfgBE2;
	private Config.CfgBreakEgg cfgBE3;



	protected override void _FirstInit()
	{
		cfgBE1 = NewActivityManager.instance.GetBreakEggCfg(1);
		cfgBE2 = NewActivityManager.instance.GetBreakEggCfg(2);
		cfgBE3 = NewActivityManager.instance.GetBreakEggCfg(3);

		egg1Desc.text = cfgBE1.desc;
		egg2Desc.text = cfgBE2.desc;
		egg3Desc.text = cfgBE3.desc;

		maxTimes = NewActivityManager.instance.maxTimes;

		Pool.GetComponent<UIEventListener>(btn1).onClick = onBtn1;
		Pool.GetComponent<UIEventListener>(btn2).onClick = onBtn2;
		Pool.GetComponent<UIEventListener>(btn3).onClick = onBtn3;

		Pool.GetComponent<UIEventListener>(recharge).onClick = goRecharge;
	}

	protected override void _Init()
	{
		ProtocolManager.instance.AddProtocolListener(20051, showReward);
		ProtocolManager.instance.AddProtocolListener(20050, updateBreakEggTimes);

		EventManager.instance.AddEventListener(ItemManager.instance, "BACKPACK_UPDATE", updateCur, false, false);
		EventManager.instance.AddEventListener(PlayerManager.instance, "UPDATE_PLAYER_INFO", updateCur, false, false);

		usedTimes = NewActivityManager.instance.breakEggUsedTimes;

		// ResetEffect runs before updatePanel, so reopening the panel shows all eggs again and
		// moves the effect far away.
		ResetEffect();
		updatePanel();
	}

	protected override void _Dispose()
	{
		ProtocolManager.instance.RemoveProtocolListener(20051, showReward);
		ProtocolManager.instance.RemoveProtocolListener(20050, updateBreakEggTimes);

		EventManager.instance.RemoveEventListener(ItemManager.instance, "BACKPACK_UPDATE", updateCur);
		EventManager.instance.RemoveEventListener(PlayerManager.instance, "UPDATE_PLAYER_INFO", updateCur);
	}

	private void updateCur(params object[] args)
	{
		updatePanel();
	}

	private void updateBreakEggTimes(params object[] args)
	{
		NetProtocol.BreakEggTimesResp resp = args[1] as NetProtocol.BreakEggTimesResp;
		if (resp != null)
		{
			usedTimes = resp.times;
			updatePanel();
		}
	}

	private void updatePanel()
	{
		NetProtocol.TimeActivityInfoResp activityResp = NewActivityManager.instance.GetAllTimeActivityResp(14);
		if (activityResp != null)
		{
			// The cast to long happens before the multiply, so seconds become milliseconds without
			// int overflow.
			string date1 = TimeManager.GetDate((long)activityResp.time_act_info.start_time * 1000, true);
			string date2 = TimeManager.GetDate((long)activityResp.time_act_info.end_time * 1000, true);
			time.text = "活动时间：" + date1 + " ~ " + date2;
		}
		else
		{
			string date1 = "00:00:00";
			string date2 = "00:00:00";
			time.text = "活动时间：" + date1 + " ~ " + date2;
		}

		// Shows remaining over maximum, e.g. a maximum of 5 with 2 used gives "3/5".
		times.text = "今日砸蛋次数 : " + (NewActivityManager.instance.maxTimes - usedTimes) + "/" + NewActivityManager.instance.maxTimes;

		// canBreak is owned minus required plus one, so it is positive only when the cost is
		// affordable, and zero or below falls back to currency.
		int canBreak = 0;
		for (int i = 0; i < cfgBE1.goods.Count; i++)
		{
			Config.BreakEggCostGoods g = cfgBE1.goods[i];
			int diff = ItemManager.instance.SpecifyItemCount(g.id) - g.num;
			// The first good is always shown, and a later good replaces it only if affordable. The
			// loop never stops early, so the last affordable good is displayed. E.g. need 1 and
			// own 0 gives diff -1 and canBreak 0.
			if (i == 0 || diff >= 0)
			{
				canBreak = diff + 1;

				Config.Goodscfg cfgG = ItemManager.instance.GetGoodsCfg(g.id);

				costIcon.gameObject.SetActive(true);
				costNum.gameObject.SetActive(true);

				costIcon.spriteName = cfgG.icon;
				costNum.text = g.num.ToString();

				costCur.SetActive(false);
			}
		}
		// Currency is tried only when no item cost is affordable, which includes an empty goods
		// list.
		if (canBreak <= 0)
		{
			for (int i = 0; i < cfgBE1.values.Count; i++)
			{
				Config.BreakEggValues g = cfgBE1.values[i];
				int diff = PlayerManager.instance.GetPlayerMoney(g.type) - g.num;
				if (i == 0 || diff >= 0)
				{
					canBreak = diff + 1;

					costCur.SetActive(true);
					costCur.GetObject<CurrencyOption>().Init(CurrencyParam.Create(g.type, g.num));
					costNum.text = g.num.ToString();
					costIcon.gameObject.SetActive(false);
					costNum.gameObject.SetActive(false);

					// Stops at the first affordable currency so it stays displayed, and an
					// unaffordable first entry remains only if no later one is affordable.
					if (diff >= 0)
					{
						break;
					}
				}
			}
		}

		// The eggs are enabled only when the cost is affordable, breaks remain, activity info
		// exists and its status is 2.
		if (canBreak <= 0 || usedTimes >= maxTimes || activityResp == null || activityResp.time_act_info.status != 2)
		{
			btn1.isEnabled = false;
			btn2.isEnabled = false;
			btn3.isEnabled = false;
		}
		else
		{
			btn1.isEnabled = true;
			btn2.isEnabled = true;
			btn3.isEnabled = true;
		}

		bagCur.GetObject<CurrencyOption>().Init(CurrencyParam.Create("gold", PlayerManager.instance.GetPlayerMoney("gold")));

		RedPointManager.instance.updateRedPoint("OS_BREAK_EGG", maxTimes - usedTimes);
	}

	private void onBtn1(GameObject go)
	{
		reqBreak(egg1.gameObject, 1);
	}

	private void onBtn2(GameObject go)
	{
		reqBreak(egg2.gameObject, 2);
	}

	private void onBtn3(GameObject go)
	{
		reqBreak(egg3.gameObject, 3);
	}

	private void reqBreak(GameObject go, int index)
	{
		// The animation is reset and started before the check, so it plays even when no request is
		// sent.
		ResetEffect();
		PlayFun(go);

		// This only compares used breaks with the maximum, while cost and activity status are
		// gated by the button states set in updatePanel.
		if (canBreak())
		{
			NetProtocol.BreakEggReq req = new NetProtocol.BreakEggReq();
			req.id = (byte)index;
			ProtocolManager.instance.SendMessage(20051, req);
		}
	}

	private void ResetEffect()
	{
		egg1.gameObject.SetActive(true);
		egg2.gameObject.SetActive(true);
		egg3.gameObject.SetActive(true);
		// The far position keeps the effect out of sight until EffectDan's first step moves it
		// onto the clicked egg.
		Effect.gameObject.transform.position = new Vector3(99999, 99999, 9999);
	}

	private void PlayFun(GameObject GO)
	{
		Effect.N = GO;
		Effect.step = 1;
		Effect.Play();
	}

	private void showReward(params object[] args)
	{
		NetProtocol.BreakEggResp resp = args[1] as NetProtocol.BreakEggResp;

		UITexture sel = egg3;
		if (resp.id == 1)
		{
			sel = egg1;
		}
		else if (resp.id == 2)
		{
			sel = egg2;
		}

		// Effect.N still holds the egg from the click, which step 2 shows again once the reward
		// display ends.
		Effect.path = resp.goods;
		Effect.step = 2;
		Effect.Play();

		updatePanel();
	}

	private void goRecharge(GameObject go)
	{
		CloseParam pcl = new CloseParam();
		pcl.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
		pcl.funEx = "16";

		UIManager.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel", true, "", 0, pcl, 100);
	}


	private bool canBreak()
	{
		if (usedTimes >= NewActivityManager.instance.maxTimes)
		{
			return false;
		}

		return true;
	}
}
