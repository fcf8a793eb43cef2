/*
 * Drives the heads-up rows for the tower-climbing dungeon and its inspire panel. UpdateData fills
 * five rows by slot index: slot 0 is the countdown, slot 1 the remaining monsters, slot 2 the best
 * floor, slot 3 the inspire count and slot 4 a link. Clicking the link, tagged "g", opens the
 * inspire panel. Its two buttons check the player's currency and then send a buff request through
 * DungeonsCommand. The buff level shown and used for prices comes from DungeonManager's shared
 * nDungeonChonglouBuffResp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;

public class FloorScenceView : DungeonSceneBase
{
    public UILabel nDec;

    public GameObject nGuPlane; 

    /// <summary>
    /// Set to this instance each time the view is enabled, so it refers to the view enabled most
    /// recently. Disabling the view does not clear it.
    /// </summary>
    public static FloorScenceView nFloorView;

    private Int32 mAllGuaiNum;
    private Int32 mCurGuaiNum;

    /// <summary>
    /// Filled by the protocol 32067 listener. It is null when args[1] is not a DungeonPickedResp.
    /// </summary>
    NetProtocol.DungeonPickedResp resp;

    private Int32 mDp = 10;

    public List<ClonePrefab> nMoneyList = new List<ClonePrefab>();

    public bool nIsShow = false;


    public void ShowGuWuPlane(bool isShow)
    {
        if (isShow)
        {
            // Remaining buff lifetime in seconds. Once it expires, the shared level is reset to 0
            // locally, so the inspire count starts over.
            long shijian = ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            if (shijian <= 0)
            {
                ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level = 0;
            }
          
            // Level 5 is the cap. Below 5, the prices shown are those of the next level, so level
            // 3 shows level 4's prices. At exactly 5 the level-5 prices are shown. Above 5 the
            // panel stays hidden and a limit tip appears. This branch assumes a buff response is
            // already held.
            if (ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level <=5)
            {
                
                Config.ChonglouBuff cfg = ManagerTemplate<DungeonManager>.instance.getChongBuff(ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level + 1);
                if (ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level == 5)
                {
                    cfg = ManagerTemplate<DungeonManager>.instance.getChongBuff(ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level);
                }
                // Slot 0 of the money list shows the bound-coin price and slot 1 the gold price,
                // matching price[0] and price[1].
                if (cfg != null)
                {
                    ((MoneyTool)nMoneyList[0].instance).SetData("bind_coin", "[feff8a]" + cfg.price[0].num);
                    
                    ((MoneyTool)nMoneyList[1].instance).SetData("gold", "[feff8a]" + cfg.price[1].num);
                }
                nGuPlane.SetActive(isShow);
                nDec.text ="[d7bc9f]每次鼓舞增加攻击[feff8a]10%[-][d7bc9f],已鼓舞[feff8a]" + ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level + "/5[-]次";
            }
            else
            {
                TipsManager.ShowTip("鼓舞次数已达上限,无法继续鼓舞");
            }
            
        }
        else
        {
            nGuPlane.SetActive(isShow);
        }

    }


    public void addMoneyGuWu()
    {

        // A null config, for example when no level exists past the current one, makes the click do
        // nothing.
        Config.ChonglouBuff cfg = ManagerTemplate<DungeonManager>.instance.getChongBuff(ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level + 1);

        if (cfg == null)
        {
            return;
        }
        // Only price[0] is checked against bound coin here. The gold button checks price[1]
        // against gold.
        if (PlayerManager.me.bind_coin < cfg.price[0].num)
        {
            TipsManager.ShowTip("绑定金币不够");
            return;
        }

        // Type 1 marks a bound-coin purchase and type 2 a gold purchase. DungeonsCommand routes
        // the "DUNGEONS_BUF" type to proxy.AddBuf.
        NetProtocol.DungeonChonglouBuffReq req = new NetProtocol.DungeonChonglouBuffReq();
        req.type = 1;
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_BUF");
        nIsShow = true;
    }

    public void addGoldGuWu()
    {
        Config.ChonglouBuff cfg = ManagerTemplate<DungeonManager>.instance.getChongBuff(ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level + 1);
        if (cfg == null)
        {
            return;
        }
        if (PlayerManager.me.gold < cfg.price[1].num)
        {
            TipsManager.ShowTip("元宝不够");
            return;
        }

        NetProtocol.DungeonChonglouBuffReq req = new NetProtocol.DungeonChonglouBuffReq();
        req.type = 2;
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_BUF");
        nIsShow = true;
    }


    /// <summary>
    /// The listener added here must be removed in OnDisableView with the same delegate. Otherwise a
    /// disabled view keeps receiving 32067 messages. The inspire panel starts hidden.
    /// </summary>
    protected override void OnEnableView()
    {
        nIsShow = false;
        nFloorView = this;
        ProtocolManager.instance.AddProtocolListener(32067, DungeonPicked);
        ShowGuWuPlane(false);
    }

    protected override void OnDisableView()
    {
        nIsShow = false;
        ProtocolManager.instance.RemoveProtocolListener(32067, DungeonPicked);
    }

    protected override void ClickLab(string name)
    {
        // "g" is the url tag written into the slot 4 row by UpdateData.
        if (name == "g")
        {
            ShowGuWuPlane(true);
        }
    }

    private void DungeonPicked(params System.Object[] args)
    {
        resp = args[1] as NetProtocol.DungeonPickedResp;
    }

	protected override void UpdateData()
    {
        if (ManagerTemplate<DungeonManager>.instance.nStateTimeResp != null)
        {
            long Temp = ManagerTemplate<DungeonManager>.instance.GetFinishTime() - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            UpdateTime(Temp);
        }

		// Remaining is max minus current. For example, 20 max and 15 current show "5/20" in red.
		// The text turns green only when current equals max, which means 0 are left.
		mAllGuaiNum = ManagerTemplate<DungeonManager>.instance.allMaxMonNum;
		mCurGuaiNum = ManagerTemplate<DungeonManager>.instance.allCurMonNum;
		string color = "[ff0000]";
		if (mAllGuaiNum == mCurGuaiNum)
		{
			color = "[00ff00]";
		}
		string strTemp = "[f9d5a1]剩余怪物 : [-]";
		strTemp += (color + (mAllGuaiNum - mCurGuaiNum).ToString() + "/" + mAllGuaiNum.ToString());
		SetTimeBoCiEx(1, strTemp);

        strTemp = "[f9d5a1]最高纪录 : [-]";

        if (null != ManagerTemplate<DungeonManager>.instance.chongLouStateResp)
		{
			int maxNum = ManagerTemplate<DungeonManager>.instance.chongLouStateResp.max;
			strTemp += ("[00ff00]" + maxNum.ToString() + "层[-]");
		}

		SetTimeBoCiEx(2, strTemp);

        strTemp = "[f9d5a1]鼓舞次数 : [-]";
        if (ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp != null)
        {
            strTemp += (ManagerTemplate<DungeonManager>.instance.nDungeonChonglouBuffResp.level.ToString() + "/5[-]次");
        }
        SetTimeBoCiEx(3, strTemp);

        SetTimeBoCiEx(4, "[f9d5a1][url=g]操       作: [-][00ff00][u]战力鼓舞[-][/url][/u]");
    }


    /// <summary>
    /// 刷新开启时间
    /// </summary>
    /// <param name="timeTemp"></param>
    private void UpdateTime(long timeTemp)
    {
        if (timeTemp > 0)
        {
            // Splits the seconds into parts. For example, 3725 gives h=1, m=2, s=5, shown as
            // "01:02:05". Hours do not wrap at 24. A value of 0 or less writes nothing, so slot 0
            // keeps its last text.
            long s = (timeTemp) % 60;
            long m = ((timeTemp) / 60) % 60;
            long h = (timeTemp) / 3600;

            string n1 = "";
            string n2 = "";
            string n3 = "";
            if (s < 10)
            {
                n1 = "0";
            }
            n1 += s.ToString();
            if (m < 10)
            {
                n2 = "0";
            }
            n2 += m.ToString();
            if (h < 10)
            {
                n3 = "0";
            }
            n3 += h.ToString();
            string color = "[ff0000]";
            // The countdown turns red once 30 seconds or fewer remain.
            if (timeTemp > 30)
            {
                color = "[00ff00]";
            }
            else
            {
                if (mDp-- < 0)
                {
                    mDp = 10;
                }
            }
            string strTemp = "[f9d5a1]倒计时间 : [-]";
            strTemp += (color + n3 + ":" + n2 + ":" + n1);
            SetTimeBoCiEx(0, strTemp);
        }
    }
}
