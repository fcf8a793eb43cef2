/*
 * Loads the gift config table on init and keeps the latest gift status list from protocol 46004.
 * Each update replaces the list, dispatches update_gift_list and refreshes the first-recharge red
 * point. State queries return CANT_GET until a list arrives, or for gift ids not in it.
 */
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;
using System.Collections.Generic;
using Config;

/// <summary>
/// 礼包管理器
/// </summary>
public class GiftManager : ManagerTemplate<GiftManager>
{
	/// <summary>
	/// 礼包状态
	/// </summary>
	public enum GiftState
	{
		CANT_GET = 0,	//不能领取
		CAN_GET,    //可以领取
		HAS_GET //已经领取
	}

	public const int FIRST_RECHARGE_GIFT = 10001; //首充礼包ID

	private List<GiftInfo> giftList;
	private GiftDataTbl _data;				

	public GiftManager()
	{
	}

	protected override void OnInit()
	{
		ProtocolManager.AddListener(46004, OnGiftListResp);
		_data = ManagerTemplate<DataManager>.instance.GetData<GiftDataTbl>(ResConfig.TPL_GIFT);
	}

	protected override void OnDispose()
	{
		ProtocolManager.RemoveListener(46004, OnGiftListResp);
	}

	public GiftData GetData(int giftID)
	{
		return _data.data.Find(e => { return e.giftId == giftID; });
	}

	private void OnGiftListResp(params object[] args)
	{
		GiftListResp res = args[1] as GiftListResp;
		// Both branches leave giftList as a fresh copy of res.data, so readers never see entries
		// from an earlier list.
		if (this.giftList == null)
		{
			giftList = new List<GiftInfo>(res.data);
		}
		else
		{
			giftList = null;
			giftList = new List<GiftInfo>(res.data);
		}
		//派发事件,通知受影响模块
		EventManager.instance.DispatchEvent(EventManager.instance, "update_gift_list");
		isCanGetZp();
	}

	//判断是否可以领取-充值活动
	public void isCanGetZp()
	{
		if (GetGiftState(FIRST_RECHARGE_GIFT) == GiftState.CAN_GET)
		{
			// Red point ZP_FIRST_RECHARGE is set to 1 only while the first-recharge gift is
			// claimable, and to 0 otherwise.
			ManagerTemplate<RedPointManager>.instance.updateRedPoint("ZP_FIRST_RECHARGE", 1);
		}
		else
		{
			ManagerTemplate<RedPointManager>.instance.updateRedPoint("ZP_FIRST_RECHARGE", 0);
		}
	}


	public GiftState GetGiftState(int giftID)
	{
		if (giftList == null) return GiftState.CANT_GET;
		GiftInfo res = giftList.Find(e => { return e.gift_id == giftID; });
		if (res == null) return GiftState.CANT_GET;
		// The server's state value is cast straight to GiftState: 0, 1 and 2 map to the three
		// members.
		return (GiftState)res.state;
	}

	public bool CanOpenFirstRechargePanel()
	{
		// The panel can be opened while the gift is unclaimed, including CANT_GET, and cannot once
		// it is HAS_GET.
		return GetGiftState(FIRST_RECHARGE_GIFT) != GiftState.HAS_GET;
	}

	public bool CanGetFirstRechargeGift()
	{
		return GetGiftState(FIRST_RECHARGE_GIFT) == GiftState.CAN_GET;
	}
}
