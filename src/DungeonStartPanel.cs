/*
 * Fills the entry panel for one selected dungeon. Init takes the dungeon's template for the chosen
 * star level and from it sets the title, time and power lines, the reward and currency slots, the
 * remaining entry count and the stamina cost. Init also decides whether each sweep button is
 * shown, enabled, or routed to the stamina purchase plane. Every click handler forwards to the
 * DungeonsView stored by Init, so Init must run before any click. The sweep and enter handlers
 * also reset the view's selected chapter and level to their defaults.
 */
using UnityEngine;
using System.Collections;
using Config;
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;

public class DungeonStartPanel : UIViewBase
{

    public BGTemplate nTempLate;
    public UILabel nSceneDec;
    public UILabel nTimeceDec;
    public UILabel nTiHao;
    public UILabel nCiShu;
    public GameObject nPosItem;
    public GameObject nVaulePos;
    public List<CurrencyOption> mCurrencyOptionSlot = new List<CurrencyOption>();
    List<CommonItemSlot> mCommonItemSlot = new List<CommonItemSlot>();
    /// <summary>
    /// Indexed by the reward dictionary keys in Init: 1 to 3 are star first-clear labels, and 4,
    /// used for display-only items, has no label.
    /// </summary>
    string[] bufsDec = new string[] { string.Empty, "一星\n首通", "二星\n首通", "三星\n首通", string.Empty };
    private DungeonsView mParent;
    public List<GameObject> nXings = new List<GameObject>();
    /// <summary>
    /// Indexed by xingIndex, which ranges from 0 to 3.
    /// </summary>
    string[] bufRewardDec = new string[] { "首通奖励：", "首通奖励：", "首通奖励：", string.Empty};
    public UIButton nShaoDangMin;
    public UILabel nMinLab;
    public UIButton nShaoDangMax;
    public UILabel nMaxLab;
    public UIButton nResetBt;
    public UILabel nVipDec;

    public void CloseMySelf()
    {
        mParent.OnCloseStartPanel();
    }
    public void ResetBT()
    {
        mParent.ShowResetPlane();
    }
    private int shaoDangTimece = 0;
    /// <summary>
    /// Set by Init. A value of 0 means both sweep buttons sweep. A value of 5 means stamina covers
    /// fewer than five runs. A value of 1 means stamina covers none.
    /// </summary>
    private int mBoolIsShop = 0;
    public void ClickMaxShaoDang()
    {
        // The five-run sweep goes through only when stamina was sufficient; a value of 5 or 1
        // opens the stamina plane instead.
        if (mBoolIsShop == 0)
        {
            mParent.ShowShaoDangPlane(5);
            DungeonsView.selectChapter = DungeonsView.defChapter;
            DungeonsView.selectLv = DungeonsView.defLv;
        }
        else
        {
            mParent.ShowStaPlane();
        }
    }
    public void ClickMinShaoDang()
    {
        // The single sweep still runs when the value is 5, because stamina for one to four runs is
        // enough for a single run.
        if (mBoolIsShop != 1)
        {
            mParent.ShowShaoDangPlane(1);
            DungeonsView.selectChapter = DungeonsView.defChapter;
            DungeonsView.selectLv = DungeonsView.defLv;
        }
        else
        {
            mParent.ShowStaPlane();
        }
    }
    public UILabel nXingRewardDec;
    IEnumerator PlayTime()
    {
        long timeTemp = 0;
        while (true)
        {

            // Remaining seconds until the next one-key sweep, recomputed every frame from server
            // time.
            timeTemp = DungeonManager.instance.mainChapterInfo.next_onekey_time - TimeManager.instance.CurServerTimeSec();
            string tempStr = string.Empty;
            if (timeTemp > 0)
            {
                long miao = timeTemp % 60;
                long fen = timeTemp / 60 % 60;
                long shi = timeTemp / 3600;
                string miaoStr = string.Empty, fenStr = string.Empty, shiStr = string.Empty;
                if (miao < 10)
                {
                    miaoStr = "0";
                }
                miaoStr += miao.ToString();
                if (fen < 10)
                {
                    fenStr = "0";
                }
                fenStr += fen.ToString();
                if (shi < 10)
                {
                    shiStr = "0";
                }
                shiStr += shi.ToString();
                tempStr = shiStr + "时" + fenStr + "分";
                // The last minute always reads as one minute rather than "00时00分".
                if (timeTemp <= 60)
                {
                    tempStr = "00时01分";
                }
            }
            yield return 0;
        }
    }
    /// <summary>
    /// 进入副本
    /// </summary>
    public void ClickEntDungeon()
    {
        mParent.OnEnterDungeons();
        DungeonsView.selectChapter = DungeonsView.defChapter;
        DungeonsView.selectLv = DungeonsView.defLv;
    }
    public void Init(DungeonsView view, int maxNumXing, int mCurNum, int mOpenType, string dungeonsSelectedSceneName, int dungeonsSelectedID, CurDungeonDataEx nCurData)
    {
        mBoolIsShop = 0;
        mParent = view;
        // The star count becomes a zero-based index clamped at 0. For example, 0 or 1 stars give
        // index 0, and 3 stars give index 2.
        int xingIndex = mCurNum - 1;
        if (xingIndex < 0)
        {
            xingIndex = 0;
        }
        for (int i = 0; i < nXings.Count; i++)
        {
            // Shows the first mCurNum star icons and hides the rest.
            nXings[i].SetActive(i < mCurNum);
        }
        nTempLate.SetTitle(dungeonsSelectedSceneName);
        nXingRewardDec.text = bufRewardDec[xingIndex];
        DungeonTemplate temp = DungeonManager.instance.GetDungeonTemplateEx(dungeonsSelectedID, xingIndex);
        DungeonManager.instance.nThreeTime = temp.threeStarsTime;
        DungeonLayer layer = DungeonManager.instance.getDungeonLayer(dungeonsSelectedID);
        string timeDec = "未通关";
        if (layer != null)
        {
            timeDec = DungeonManager.instance.GetTimeStr(layer.time);
        }
        // The label has three lines: the best clear time (or the not-cleared text), the player's
        // power, and the dungeon's required power.
        nTimeceDec.text = timeDec + "\n";
        nTimeceDec.text += PlayerManager.me.power.ToString() + "\n";
        nTimeceDec.text += temp.enterPower.ToString();
        nSceneDec.text = temp.passCondition;
        // The first item slot is created only once. getCloneList then fills mCommonItemSlot from
        // it, using the given offset and counts, and reuses the slots on later Init calls.
        if (mCommonItemSlot.Count <= 0)
        {
            mCommonItemSlot.Add(UIManager.instance.createItemSlot(nPosItem, UIManager.ObjectType.OT_ITEM));
            mCommonItemSlot[0].border.gameObject.SetActive(true);
        }
        UIManager.instance.getCloneList<CommonItemSlot>(mCommonItemSlot[0], nPosItem, new Vector3(100, -94, 0), 5, 2, mCommonItemSlot);
        if (mCurrencyOptionSlot.Count <= 0)
        {
            mCurrencyOptionSlot.Add(UIManager.instance.CreateUIView(UIManager.ObjectType.OT_CURRENCYOPTION, nVaulePos.transform.parent.gameObject) as CurrencyOption);
            mCurrencyOptionSlot[0].gameObject.transform.position = nVaulePos.transform.position;
        }
        UIManager.instance.getCloneList<CurrencyOption>(mCurrencyOptionSlot[0], nVaulePos, new Vector3(130, 0, 0), 2, 1, mCurrencyOptionSlot);
        // Keys 1 to 3 hold the first-clear rewards for one, two and three stars, and key 4 holds
        // the display items.
        Dictionary<int, List<DungeonTypeNum>> dic = new Dictionary<int, List<DungeonTypeNum>>();
        dic[1] = temp.mainOneStarPass;
        dic[2] = temp.mainTwoStarsPass;
        dic[3] = temp.mainThreeStarsPass;
        dic[4] = temp.mainShowItem;
        if (layer != null)
        {
            // Star rewards already earned are dropped. For example, layer 2 removes keys 1 and 2,
            // leaving the three-star first-clear reward and the display items.
            for (int i = 0; i < layer.layer; i++)
            {
                if (dic.ContainsKey(i + 1))
                {
                    dic.Remove(i + 1);
                }
            }
        }
        int kk = 0;
        foreach (KeyValuePair<int, List<DungeonTypeNum>> ie in dic)
        {
            List<DungeonTypeNum> lobj = ie.Value;

            for (int i = 0; i < lobj.Count; i++)
            {
                Goodscfg gCfg = ItemManager.instance.GetGoodsCfg(lobj[i].type);
                // Items for another career are skipped; career 0 matches every career. Filling
                // also stops once every slot is in use.
                if (gCfg.career != PlayerManager.me.career && gCfg.career != 0 || kk >= mCommonItemSlot.Count)
                {
                    continue;
                }
                Debug.Log("-------" + lobj[i].type);
                mCommonItemSlot[kk].gameObject.SetActive(true);
                mCommonItemSlot[kk].UpdateSlotWithNum(lobj[i].type, new Vector3(0, 0, 1), lobj[i].num);
                mCommonItemSlot[kk].txtItemName.gameObject.SetActive(true);
                mCommonItemSlot[kk].SetTeShuEx(bufsDec[ie.Key]);
                mCommonItemSlot[kk].SetBackHei(false);
                kk++;
            }
        }
        // Unused slots stay visible but are reset to an empty style.
        for (int i = kk; i < mCommonItemSlot.Count; i++)
        {
            mCommonItemSlot[i].gameObject.SetActive(true);
            mCommonItemSlot[i].ResetSlotStyle();
            mCommonItemSlot[i].SetBackHei(false);
        }
        //加载系统奖励数据资源
        for (int i = 0; i < mCurrencyOptionSlot.Count; i++)
        {
            // Shows one currency slot per mainShowValue entry and hides any extra slots.
            if (i < temp.mainShowValue.Count)
            {
                mCurrencyOptionSlot[i].gameObject.SetActive(true);
                mCurrencyOptionSlot[i].Init(CurrencyParam.Create(temp.mainShowValue[i].valueType, temp.mainShowValue[i].value));
            }
            else
            {
                mCurrencyOptionSlot[i].gameObject.SetActive(false);
            }
        }

        // ii is the number of runs stamina affords, using integer division, and is later capped by
        // the remaining entries. For example, stamina 30 at cost 6 gives 5.
        int ii = PlayerManager.me.sta / temp.staCost;
        int beiShu = ii;
        int ciSu = 0;
        bool isPassEnd = false;
        if (temp != null)
        {
            string showColor = "[00ff00]";
            if (temp.enterCount - DungeonManager.instance.getDungeonCiShu(dungeonsSelectedID) <= 0)
            {
                showColor = "[ff0000]";
            }
            // Remaining entries are the template's entry count minus the count already used on
            // this dungeon.
            ciSu = temp.enterCount - DungeonManager.instance.getDungeonCiShu(dungeonsSelectedID);
            if (ciSu > 0)
            {
                isPassEnd = true;
            }
            nCiShu.text = ciSu.ToString() + "/" + temp.enterCount.ToString();
            if (ii > ciSu)
            {
                ii = ciSu;
            }
        }
        // The panel is reused, so every button state is reset here before the rules below apply.
        nResetBt.gameObject.SetActive(false);
        nShaoDangMax.isEnabled = true;
        nShaoDangMin.isEnabled = true;
        nVipDec.text = string.Empty;
        nShaoDangMin.gameObject.SetActive(true);
        nShaoDangMax.gameObject.SetActive(true);
        string staColor = string.Empty;
        if (PlayerManager.me.sta < temp.staCost)
        {
            staColor = "[ff0000]";
        }
        nTiHao.text = staColor + temp.staCost.ToString();
        // Players at VIP 0 without the buff whose cfgID is 10017 see the VIP1 message, and both
        // sweep buttons are hidden.
        if (PlayerManager.me.vip <= 0)
        {
            if (PlayerManager.instance.MyBuff().FindIndex((e) =>
            {
                return e.cfgID == 10017;
            }) == -1)
            {
                nVipDec.text = "VIP1开启扫荡";
                nShaoDangMin.gameObject.SetActive(false);
                nShaoDangMax.gameObject.SetActive(false);
            }
        }
        //体力购买 show标记
        if (PlayerManager.me.sta / temp.staCost < 5)
        {
            mBoolIsShop = 5;
        }
        else if (ii < 5)
        {
            nShaoDangMax.isEnabled = false;
        }
        // If stamina covers no runs, both buttons route to purchase. Otherwise both are disabled
        // when no entries are left.
        if (PlayerManager.me.sta / temp.staCost <= 0)
        {
            mBoolIsShop = 1;
        }
        else if (ii <= 0)
        {
            nShaoDangMax.isEnabled = false;
            nShaoDangMin.isEnabled = false;
        }

        // A dungeon that has not been cleared with any star cannot be swept.
        if (mCurNum <= 0)
        {
            nShaoDangMax.isEnabled = false;
            nShaoDangMin.isEnabled = false;
        }
        string ciColor = "[00ff00]";
        // With no entries left, the reset button replaces the sweep buttons, and this overrides
        // the VIP message.
        if (ciSu <= 0)
        {
            nVipDec.text = string.Empty;
            nResetBt.gameObject.SetActive(true);
            nShaoDangMin.gameObject.SetActive(false);
            nShaoDangMax.gameObject.SetActive(false);
            ciColor = "[ff0000]";
        }
        string tiColor = "[ff0000]";
        if (PlayerManager.me.sta >= temp.staCost)
        {
            tiColor = "[00ff00]";
        }

        mParent.isPlayLast = true;
        int chapterFirstID = DungeonManager.instance.GetCurChapterFirstDungeonID(temp.chapter);
        
        // This is the dungeon's one-based position in its chapter. For example, dungeonId 1005 in
        // a chapter starting at 1001 gives 5.
        int tempIndex=temp.dungeonId - chapterFirstID+1;
        // isPlayLast is cleared, along with nLastDungeonData, in two cases. For open types other
        // than -1 and below 3, it is cleared when nCurData points at this exact chapter and
        // position. For type -1, it is cleared while the newbie guide is showing.
        if (mOpenType !=-1)
        {
            if (mOpenType<3)
            {
                if (nCurData.nChapter == temp.chapter && nCurData.nJie == tempIndex)
                {
                    mParent.nLastDungeonData = string.Empty;
                    mParent.isPlayLast = false;
                }
            }
        }
        else
        {
            if (NewbieGuideManager.instance.nIsShow )
            {
                
                mParent.nLastDungeonData = string.Empty;
                mParent.isPlayLast = false;
            }
        }
        StartCoroutine(PlayTime());
    }

}
