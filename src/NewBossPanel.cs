/*
 * Lists challenge bosses as cards and runs the challenge and purchase flow behind them. On enable,
 * NewBossPanel builds or reuses one NewBossBT per entry in DungeonManager.BossInfoList and calls
 * setInfo on each. A card click checks remaining entries and unlock conditions, then calls
 * OnClickBossBt, which fills a TiShiView dialog. The dialog button goes to EnterBoss, which acts
 * on the dialog's nDataEx mode and the stored tip id: it enters through EnterTiaoZhan, shows a
 * tip, switches to buy mode, or opens the shop dialog through OpenBuyPlane. The panel's mDt and
 * mDdi carry the selected boss between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NetProtocol;

using Obj = UnityEngine.Object;
using PureMVC.Patterns;
using Config;

//幻魔 boss
public class NewBossBT : MonoBehaviour
{
	public UITexture nBossTex;
	public UILabel nBossLvLab;
	public UILabel nItemLab;
	public UILabel nJiYanLab;
	public UILabel nTiaoZhanCiShu;
	public UISprite nIsLouckSpr;
	public int nDungonId;
	public NewBossPanel nPanel;
	public GameObject nLastUi;
	private DungeonTemplate mDt;
	private NetProtocol.DungeonDetailInfo mDdi;
	private int mTimeDp = 0;
	public UILabel nLvLimit;
	public UIButton nBt;
	public List<ClonePrefab> nItemsList = new List<ClonePrefab>();//物品列表
	public GrayItem nGrayItem;

	/// <summary>
	/// Texture suffixes for card ids 1 to 6; any other id falls back to "1".
	/// </summary>
	private string[] bufName = new string[]{"1","2","4","5","8","9"};

	/// <summary>
	/// mTimeDp holds the total remaining entries set in setInfo, so a card that was never filled
	/// stops at tip 226. The unlock check comes second and passes getCondTypeValue(mDt, 1) into tip
	/// 225.
	/// </summary>
	public void OnClick()
	{
		if (mTimeDp <= 0)
		{
			TipsManager.ShowTip(226);
			return;
		}
		if (ManagerTemplate<DungeonManager>.instance.IsOpenDungeon(mDt.conds, 0, 0))
		{
			nPanel.OnClickBossBt(mDt, mDdi);
		}
		else
		{
			int type = ManagerTemplate<DungeonManager>.instance.getCondTypeValue(mDt, 1);
			TipsManager.ShowTip(225, new string[]{type.ToString()});
		}
	}

	public void setInfo(DungeonTemplate dt, DungeonDetailInfo ddi, int id, bool isShow)
	{
		mDt = dt;
		mDdi = ddi;

		Color c = new Color(0,0,0);
		Color d = new Color(1,1,1);

		this.nDungonId = dt.dungeonId;
		this.nBossLvLab.text = dt.passCondition;
		this.nLastUi.SetActive(isShow);
		this.nIsLouckSpr.gameObject.SetActive(false);
		nItemLab.text = string.Empty;
		int index = 0;
		// Only items whose config exists and whose career is 0 or the player's fill slots, in
		// order. index advances per shown item, so nItemsList needs at least as many slots as
		// shown items.
		for (int i =0; i < dt.bossShowItem.Count; i++)
		{
			Goodscfg gc = null;
			gc = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(dt.bossShowItem[i].type);
			if (gc == null)
			{
				continue;
			}

			if (gc.career == PlayerManager.me.career || gc.career == 0)
			{

			}
			else
			{
				continue;
			}

			if (null != gc)
			{
				this.nItemLab.text += gc.goodsName + " ";

				(this.nItemsList[index].instance as CommonItemSlot).border.gameObject.SetActive(true);
				(this.nItemsList[index++].instance as CommonItemSlot)
					.UpdateSlotWithNum(gc.id, Vector3.zero);
			}
			
		}

		nJiYanLab.text = string.Empty;
		// If several entries have valueType "exp", the last one wins.
		for (int i = 0; i < dt.bossValues.Count; i++)
		{
			if (dt.bossValues[i].valueType == "exp")
			{
				nJiYanLab.text = dt.bossValues[i].value.ToString();
			}

		}

		DungeonBossTimesResp d_boss_times = ManagerTemplate<DungeonManager>.instance.bossTimeResp;
		int exteraCount = 0;
		// VIP players add the integer from privilege 17 to their remaining count.
		if (PlayerManager.me.vip > 0)
		{
			string vipPrivilege = ManagerTemplate<VipManager>.instance.GetVipPrivilege(PlayerManager.me.vip, 17);
			if(vipPrivilege != null)
			{
				exteraCount = int.Parse(vipPrivilege);
			}
		}

		//当前进度
		int curLeftTimes = dt.enterCount;
		// Without a matching record in bossTimeResp the full enterCount remains; otherwise the
		// used times are subtracted.
		for (int j = 0; j < d_boss_times.times.Length; j++)
		{
			if (d_boss_times.times[j].dungeon_id == dt.dungeonId)
			{
				curLeftTimes = dt.enterCount - d_boss_times.times[j].times;
				break;
			}
		}

		string color = "[00ff00]";
		if ((curLeftTimes + exteraCount) == 0)
		{
			color = "[ff0000]";
		}
		mTimeDp = curLeftTimes + exteraCount;

		//计算免费次数  小于零则表示是在花钱次数里的次数 或者用完了
		int freeLeft = dt.enterCountForFree - dt.enterCount + curLeftTimes;
		freeLeft = freeLeft <= 0 ? 0 : freeLeft;
		// Free entries count first. With enterCountForFree 2, enterCount 5 and 1 used,
		// curLeftTimes is 4 and freeLeft is 2-5+4 = 1, shown as "1/2". With 3 used, freeLeft
		// clamps to 0, and the purchase line shows (5-2-2)/(5+0-2) = "1/3" for a player with no
		// VIP bonus.
		if (freeLeft > 0)
		{
			this.nTiaoZhanCiShu.text = "[f4a100][00ff00]免费：" + (dt.enterCountForFree - freeLeft) + "/" + dt.enterCountForFree;
		}
		else    //收费挑战次数剩余
		{
			this.nTiaoZhanCiShu.text = color + "购买：" + (dt.enterCount - dt.enterCountForFree - curLeftTimes) + "/" + (dt.enterCount + exteraCount - dt.enterCountForFree);
		}

		string noLockColor = string.Empty;
		// A locked boss darkens its texture, hides the button and the counts, and shows the level
		// from getCondTypeValue. The lock sprite's state then drives the gray effect at the end.
		if (!ManagerTemplate<DungeonManager>.instance.IsOpenDungeon(dt.conds, 0, 0))
		{
			this.nIsLouckSpr.gameObject.SetActive(true);
			this.nBossTex.color = c;
			this.nBt.gameObject.SetActive(false);
			this.nTiaoZhanCiShu.gameObject.SetActive(false);
			this.nLvLimit.text = ManagerTemplate<DungeonManager>.instance.getCondTypeValue(mDt, 1) + "级开启";
		}
		else
		{
			this.nIsLouckSpr.gameObject.SetActive(false);
			this.nBossTex.color = d;
			this.nBt.gameObject.SetActive(true);
			this.nTiaoZhanCiShu.gameObject.SetActive(true);
			this.nLvLimit.text = string.Empty; 
		}

		string name = "1";
		// id is the 1-based list position, so id 3 loads boss_4, and id 0 or any id above 6 loads
		// boss_1.
		if(id > 0 && bufName.Length >= id)
		{
			name = bufName[id - 1];
		}

		string path = "UI/Texture/Login/boss_" + name + noLockColor;
		Texture tex = Resources.Load(path) as Texture;
		this.nBossTex.mainTexture = tex;
        nGrayItem.playGray(this.nIsLouckSpr.gameObject.activeSelf);
	}


}

public class NewBossPanel:MonoBehaviour
{
	/// <summary>
	/// Cards created so far, indexed like BossInfoList. They are kept across enables, so later
	/// refreshes reuse them instead of instantiating again.
	/// </summary>
	private List<NewBossBT> mNewBossBt = new List<NewBossBT>();//新型BOSS列表
	public UILabel nLinPaiNumLab;
	public GameObject tempBossItem0;
	public GameObject tempBossItem1;
	public UIScrollView nScrollView;
	public GameObject nPlaneTiaoZhan;
	public UILabel nLingPaiNum;
	public UILabel nBossLvLab;
	public UILabel nChaLingPaiNum;
	public GameObject nTiaoZhanObj;
	public GameObject nBuyObj;
	public UISprite nItemSpr;
	public UILabel nItemSprNum;
	public UILabel nShowHasTimeUI;
    public UIButton nDesBt;     //说明按钮
    public GameObject nTips;    //说明面板
    public UIButton nShopBt;    //禁地商店按钮
	private DungeonTemplate mDt;
	private DungeonDetailInfo mDdi;
	public ClonePrefab nClonePrefab;
	private TiShiView nTiShiPlane;
	private bool nIsBuy = false;
	/// <summary>
	/// Cleared once the shop is opened from this panel, which turns off the shop button hint on
	/// later enables.
	/// </summary>
	bool isFirst = true;

	private int mItemType = 0;
	/// <summary>
	/// Tip id blocking the current challenge. A value of 0 lets EnterBoss enter, 2252 switches the
	/// dialog to buy mode, and any other value is shown as a tip.
	/// </summary>
	private int tip = 0;
	private string m_itemName;//物品名称

    public UILabel nItemNumLab;//禁地令牌数量
    public UILabel nMyGoldLab;//玩家金币
    public UILabel nMySocreLab;//玩家积分
    /// <summary>
    /// Cost item id taken from the first boss whose cost type is nonzero; playFun refreshes the
    /// labels only once it is set.
    /// </summary>
    private long mGoodId = 0; 
     
    /// <summary>
    /// 图标说明
    /// </summary>
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nDesBt).onClick = OnClickHelpBt;
    }

    /// <summary>
    /// 单击图标说明按钮
    /// </summary>
    /// <param name="go"></param>
    void OnClickHelpBt(GameObject go)
    {
        string str = "1.禁地为单人副本，按等级顺序依次开放\n2.各副本每人每天有2次机会免费进入，最多有3次机会使用\n   禁地令牌进入\n3.副本持续10分钟，击杀boss视为通关\n4.除掉落外，各副本通关后会给与金币与禁地积分奖励，\n   积分可兑换防具等物品";
        TextTip.show(str, nTips.transform.parent, nTips.transform.localPosition, true);
    }

    /// <summary>
    /// 数据
    /// </summary>
    /// <param name="timeDp"></param>
    /// <returns></returns>
    IEnumerator playFun(float timeDp)
    {
        // Loops while the coroutine lives, refreshing the token count and raw gold every timeDp
        // seconds; OnEnable starts it with 3 seconds.
        while (true)
        {
            if (mGoodId != 0)
            {
                nItemNumLab.text = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mGoodId) + "";//禁地令牌
                nMyGoldLab.text = PlayerManager.me.gold + "";//玩家金币
            }
            yield return new WaitForSeconds(timeDp);
            yield return 0;
        }
    }

	/// <summary>
	/// 购买
	/// </summary>
	public void ClickBuyBt()
	{
		// Passes false, so a purchase made here does not reopen the challenge dialog afterwards.
		OpenBuyPlane(false);
	}

    public void ClickShopBt()
    {
        //借用神器界面
        CloseParam close = new CloseParam();
        // The shop panel opens with argument "10" and a CloseParam that names FloorPanel.
        close.name = "UI/Prefab/Dungeons/FloorPanel";
        close.funEx = "1";
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Npc/ShopComPanel", true, "10", 0, close, 100);
        isFirst = false;
    }


	private void OpenBuyPlane(bool isShow = true)
	{
		// Looks up the mall entry for the selected boss's first cost item; if there is none,
		// nothing opens.
		NetProtocol.MallShopInfo msi = ManagerTemplate<MallManager>.instance.GetMallShopInfo(mDt.enterCost[0].costType);

		if(msi == null)
		{
			return;
		}

		NetProtocol.WhichCurrencys can = msi.which_currencys[0];
		// The price applies the percentage discount and truncates: value 150 at discount 85 gives
		// 127.5, stored as 127.
		int money = (int)(can.currency_value * can.currency_discount / 100.0f);

		ShowTiShi(false);

		ShopItemDialogParams parms = ShopItemDialogParams.Create();
        ShopItemDialog.Show(parms.SetGoodsID(msi.goods_id)
			.SetNum(mDt.enterCost[0].costParam)
			.SetMinNum(1)
			.SetMaxNum(99)
			.SetShowCurrencyList(new string[]{can.currency_type})
			.SetEnableCurrencyList(new ShopItemCurrency[]{ShopItemCurrency.Create(can.currency_type, money)})
			.SetOnBuy((ShopItemBuyEvent shopItemEvent) =>
			{
				NetProtocol.MallBuyshopReq request = new NetProtocol.MallBuyshopReq();
				request.shopid = msi.id;
				// The chosen quantity, limited to 1 to 99 in the dialog, is narrowed to short for
				// the request.
				request.number = (short)shopItemEvent.num;
				request.currency_no = can.no;
				Facade.Instance.SendNotification(MallCommand.NAME, request, "mall_buy_req");

				// With isShow set, PlayEnter reopens the challenge dialog for the same boss one
				// second after the buy request is sent.
				if(isShow)
				{
					StartCoroutine(PlayEnter());
				}
			}));
	}

	IEnumerator PlayEnter()
	{
		yield return new WaitForSeconds(1);
		if (mDdi != null && mDt != null)
		{
			OnClickBossBt(mDt, mDdi);
		}
		
	}

	//进入挑战与购买
	public void EnterBoss(GameObject go)
	{
		 
		// nDataEx is the dialog mode, set by OnClickBossBt or here. In challenge mode a nonzero
		// tip blocks entry, and tip 2252 turns the same dialog into buy mode with a prompt naming
		// m_itemName, so the next click opens the shop.
		if (nTiShiPlane.nDataEx == "挑战")//有该消耗品
		{
			if (tip != 0)
			{
				if (tip == 2252)//没有该消耗品
				{
					nTiShiPlane.setBtName("立即购买");
					nTiShiPlane.setDec("您的" + m_itemName + "不足，是否购买");
					nTiShiPlane.nDataEx = "购买";
					
				}
				else
				{
					TipsManager.ShowTip(tip);
				}
			}
			else
			{
				EnterTiaoZhan();
			}
		}
		else if (nTiShiPlane.nDataEx == "购买")
		{
			OpenBuyPlane(true);
		}
		
	}

	private void ShowTiShi(bool isShow)
	{
		// Hiding before the dialog exists returns early. The first show takes the TiShiView from
		// nClonePrefab and binds EnterBoss to its button once.
		if (!isShow && null == nTiShiPlane)
		{
			return;
		}

		//初始化弹出框
		if (null == nTiShiPlane)
		{
			nTiShiPlane = nClonePrefab.instance as TiShiView;
			nTiShiPlane.setEvent(EnterBoss, null);
		}

		nClonePrefab.SetActive(isShow);
	}

	/// <summary>
	/// 挑战花费的物品
	/// </summary>
	public void OnClickBossBt(DungeonTemplate dt, DungeonDetailInfo ddi)
	{
		ShowTiShi(true);
		mDt = dt;
		mDdi = ddi;
		tip = 0;
		nTiShiPlane.setBtName("挑  战");
		nTiShiPlane.nDataEx = "挑战";
		// A low level does not stop the dialog; it only stores tip 225, so EnterBoss shows that
		// tip instead of entering.
		int lv = ManagerTemplate<DungeonManager>.instance.getCondTypeValue(dt, 1);
		string color = "[ff0000]";
		if (PlayerManager.me.lv >= lv)
		{
			color = "[00ff00]";
		}
		else
		{
			tip = 225;
		}
		string s = "挑战等级: " + color + lv + "级[-]\n";

		//costParam是消耗品的个数,如果是金钱的话默认是1

		DungeonBossTimesResp d_boss_times = ManagerTemplate<DungeonManager>.instance.bossTimeResp;
		//当前进度
		int curLeftTimes = dt.enterCount;
		for (int j = 0; j < d_boss_times.times.Length; j++)
		{
			if (d_boss_times.times[j].dungeon_id == dt.dungeonId)
			{
				curLeftTimes = dt.enterCount - d_boss_times.times[j].times;
				break;
			}
		}

		int freeLeft = dt.enterCountForFree - dt.enterCount + curLeftTimes;
		freeLeft = freeLeft <= 0 ? 0 : freeLeft;

		//计算免费次数  小于零则表示是在花钱次数里的次数 或者用完了
		if (freeLeft > 0)
		{
			color = "[00ff00]";
			s += "挑战消耗: " + color + "本次免费[-]\n";
			nTiShiPlane.nIcon.SetActive(false);
		}
		else
		{
			long itemType = dt.enterCost[0].costType;
			Goodscfg gc = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(itemType);
			color = "[ff0000]";
			// Without the cost item, the flow goes straight to the shop with isShow true, hides
			// the dialog and returns, so the dialog text is not rebuilt.
			if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(itemType) > 0)
			{
				color = "[00ff00]";
			}
			else
			{
				OpenBuyPlane(true);
				tip = 2252;

				ShowTiShi(false);	//关闭挑战选择窗口			

				TipsManager.ShowTip(2252); //道具个数不够
				return;
			}
			m_itemName = gc.goodsName + color + " X" + dt.enterCost[0].costParam + "[-]";
			s += "挑战消耗:      " + color + " X" + dt.enterCost[0].costParam + "[-]\n";
			nTiShiPlane.nIcon.SetActive(true);
		}

		// Integer division by 60 for the minutes label: 600 shows 10 and 90 shows 1.
		s += "挑战限时: [00ff00]" + (dt.lifeTime / 60) + "分钟[-]";
		nTiShiPlane.setDec(s);
	}

	public void ShowBuyPlane()
	{
		Facade.Instance.SendNotification("mall_show_dialog", MallDialog.Open(1, 207011));
	}

	public void ShowTiaoZhanPlane()
	{
		nPlaneTiaoZhan.SetActive(true);
	}

	public void ClickBuy()
    {
		
	}

	public void ClickCance()
	{
		CloseTiaoZhanPlane();
	}

	/// <summary>
	/// 进入挑战
	/// </summary>
	public void EnterTiaoZhan()
	{
		// The selection is handed to DungeonManager before the checks, so it is stored even when
		// entry is refused.
		ManagerTemplate<DungeonManager>.instance.mDt = mDt;
		ManagerTemplate<DungeonManager>.instance.mDdi = mDdi;
		
		string outStr = string.Empty;
        if (!ManagerTemplate<DungeonManager>.instance.IsOpenDungeon(mDt.conds, out outStr, 0, 0))
        {
			TipsManager.ShowTip(outStr);
            return;
        }

		if (mDdi.daily_count <= 0)
		{
			TipsManager.ShowTip("挑战次数为0");
			return;
		}

		Facade.Instance.SendNotification(DungeonsCommand.NAME, mDt.dungeonId.ToString(), "DUNGEONS_ENTER");
		ManagerTemplate<DungeonManager>.instance.mLastChongLouData = "1";
		ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
		
	}

	public void CloseTiaoZhanPlane()
	{
		nPlaneTiaoZhan.SetActive(false);
	}


	public void ClickUp()
	{
		nScrollView.Scroll(-8f);
	}

	public void ClickDown()
	{
		nScrollView.Scroll(8);
	}

    protected void OnEnable()
    {
        // Each enable requests mall page data, hides both dialogs, rebuilds the cards and starts
        // the label refresh loop.
        Facade.Instance.SendNotification(MallCommand.NAME, (int)RequestEnum.UPDATE_LABEL, "mall_page_info_req");
        ShowTiShi(false);//最开始需要将tiShiPlane隐藏
        CloseTiaoZhanPlane();
        UpdatePlane();
        StartCoroutine(playFun(3f));

		
        // The shop hint lingers only while the mall reports something to highlight and the shop
        // has not been opened from this panel.
        if (ManagerTemplate<MallManager>.instance.UpdateShineFor_SomeShop((int)ShopData.ShopType.HuanMoShenQi) && isFirst)
        {
            nShopBt.hint.status = (int)HintStatus.LINGER;
        }
        else
        {
            nShopBt.hint.status = (int)HintStatus.DISABLE;
        }
    }

	//创造新的boss按钮
	void createNewBossBt()
	{
		Vector3 oldVector3 = this.tempBossItem0.transform.localPosition;

		//计算相邻的距离
		float withDp = -oldVector3.x + this.tempBossItem1.transform.localPosition.x + 49;
		withDp = 286.5f;
		this.tempBossItem0.SetActive(false);
		this.tempBossItem1.SetActive(false);


		List<NetProtocol.DungeonDetailInfo> BossInfoList = ManagerTemplate<DungeonManager>.instance.BossInfoList;;

		//物品ID
		long goodId = 0;
		for (int i = 0; i < BossInfoList.Count; i ++)
		{
			NetProtocol.DungeonDetailInfo ddi = BossInfoList[i];
			Config.DungeonTemplate dt = ManagerTemplate<DungeonManager>.instance.GetDungeonData(ddi.dungeon_id);
			GameObject go = null;
			NewBossBT newBossBt = null;

			// mDt defaults to the first boss, so OpenBuyPlane has a cost item even before any card
			// is clicked.
			if(0 == goodId)
			{
				mDt = dt;
				goodId = dt.enterCost[0].costType;
			}

			if (i >= mNewBossBt.Count)	//就生成一个
			{
				Vector3 temp = this.tempBossItem0.transform.localPosition;
				// Cards alternate templates. Even positions copy tempBossItem0, and odd ones copy
				// tempBossItem1 and take its y, which gives two staggered rows.
				if (i % 2 == 0)		
				{
					go = (GameObject)GameObject.Instantiate(this.tempBossItem0);
				}
				else
				{

					go = (GameObject)GameObject.Instantiate(this.tempBossItem1);
					temp.y = tempBossItem1.transform.localPosition.y;
				}
				// The horizontal step is fixed at 286.5, so position 3 sits at base x + 859.5.
				temp.x = temp.x + withDp * i;
				newBossBt = go.GetComponent<NewBossBT>();
				go.transform.parent = this.tempBossItem0.transform.parent;
				go.transform.localScale = this.tempBossItem0.transform.localScale;
				go.transform.localPosition = temp;
				mNewBossBt.Add(newBossBt);
			}
			else
			{
				go = mNewBossBt[i].gameObject;
				newBossBt = mNewBossBt[i];
			}

			go.SetActive(true);
			// Card ids are 1-based, and every card except the last shows nLastUi.
			newBossBt.setInfo(dt, ddi, i + 1, !(i == BossInfoList.Count - 1));
		}

        mGoodId = goodId;
        nItemNumLab.text = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(goodId) + "";//禁地令牌
        float money = PlayerManager.me.gold;
        string showValue = PlayerManager.me.gold.ToString();
        // Gold of 10000 or more shows in units of ten thousand with one decimal, so 123456 becomes
        // "12.3万".
        if (money >= 10000)
        {
            showValue = (money / 10000.0f).ToString("#0.0") + "万";
        }
        nMyGoldLab.text = showValue;//玩家金币
        nMySocreLab.text = PlayerManager.me.dungeon_boss_point + "";//玩家积分
	}

	public void UpdatePlane()
	{
		createNewBossBt();
	}

}
