/*
 * Builds and lays out an item tooltip. _UpdateTips asks TipsManager for the item's tip data and
 * fills the title, item slot, price, level and career lines, property labels, gem sprites and
 * footer, then End stacks the collected widgets downward and sizes the background. Tips type,
 * insure times, gem column info, the quantity picker and compare items are read from fields, so
 * they must be set before ShowTips. An optional column of action buttons is built through AddBtLis
 * and reports clicks through nTempBtEvent with the button's key. When compare items were added, a
 * second NewNormalTips from nComputTips shows the first of them, and its ChangeBt swaps between
 * two items.
 */
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using UnityEngine;

/// <summary>
/// 新的提示框
/// </summary>
public class NewNormalTips : UIViewBase
{
    public GameObject nNoraml;

    public UILabel nTitle;
    public UILabel nItemDec0;
    public UILabel nItemDec1;

    public GameObject nNoraml1;

    public UILabel nLabPowr;

    public UILabel nTypeLab;
    public UILabel nLvLab;
    public UILabel nCarreLab;


    public GameObject nItemPos;
    public UISprite nBack;



    private CommonItemSlot mSlot;

    public List<UILabel> nBodyList = new List<UILabel>();
    public List<UILabel> nBodyExList = new List<UILabel>();

    public UILabel nEndLab;

    public GameObject nEndObject;

    public List<UISprite> nStoneList = new List<UISprite>();
    public UIWidget nStoneWid;

    public UILabel nMoney;

    public UIButton nNewTempButton;
    public Action<string, NewNormalTips> nTempBtEvent;

    /// <summary>
    /// Height floor for the background, set by InitTipBt so the button column fits; End never sizes
    /// the background below it.
    /// </summary>
    private float mMinHeight;

    public UIWidget nComputeWid;

    public UIButton nAddBt;
    public UIButton nJianBt;
    public UIButton nMaxBt;
    public UIInput nItemValue;

    private bool mIsShowCompute = false;

    public UILabel nIsBindLab;
    public TipsExData nCurTipsExData;
    private int mTouBaoTimes;
    private NetProtocol.GemstoneColumnInfo mGemStoneColumnInfo;

    public PkTips nTempPkTips;


    /// <summary>
    /// Quantity chosen in the compute widget; UpdateItemValue keeps it within 1..mMaxValue.
    /// </summary>
    private int mCurValue = 1;
    private int mMaxValue = 1;

    public GameObject nMask;

    public UIButton nCloseBt;
    public UIButton nComputTipsBt;
    public UISprite nIsEquip;


    private bool mIsActive = false;

    private TIPS_TYPE mTipsType;

    /// <summary>
    /// Vertical gap in pixels that End leaves between stacked widgets.
    /// </summary>
    private float MAXLINE = 15f;

    /// <summary>
    /// 基本属性列表
    /// </summary>
    private List<UIWidget> mWidgetList = new List<UIWidget>();

    private List<UIButton> nNewButtonList = new List<UIButton>();

    private List<PkTips> mPkTipsList = new List<PkTips>();

    /// <summary>
    /// KEY是功能KEY, VALUE是名字
    /// </summary>
    private Dictionary<String, MyBtData> mMyBtDataList = new Dictionary<string, MyBtData>();
    /// <summary>
    /// Label and key of one action button; the key becomes the button GameObject's name and is what
    /// nTempBtEvent receives on click.
    /// </summary>
    public class MyBtData
    {
        public String btName;
        public String btKey;

        public MyBtData(String name, String key)
        {
            btName = name;
            btKey = key;
        }
    }


    public void SetTipsType(TIPS_TYPE tt)
    {
        mTipsType = tt;
    }


    public ClonePrefab nComputTips;

    public void AddItem()
    {
        ++mCurValue;
        UpdateItemValue();
    }

    public void JianItem()
    {
        --mCurValue;
        UpdateItemValue();
    }

    public void MaxItem()
    {
        mCurValue = mMaxValue;
        UpdateItemValue();
    }


    public int GetCurSelectNum()
    {
        return mCurValue;
    }


    /// <summary>
    /// Clamps mCurValue into 1..mMaxValue and syncs the buttons and input. The upper clamp runs
    /// last, so a mMaxValue of 0 leaves the value at 0. Minus is disabled at 1, plus and max at the
    /// top; with max 5 and value 5 only minus stays enabled.
    /// </summary>
    private void UpdateItemValue()
    {
        if (mCurValue <= 1)
        {
            mCurValue = 1;
        }

        if (mCurValue > mMaxValue)
        {
            mCurValue = mMaxValue;
        }

        nJianBt.isEnabled = !(mCurValue == 1);
        nAddBt.isEnabled = !(mCurValue == mMaxValue);
        nMaxBt.isEnabled = !(mCurValue == mMaxValue);
        nItemValue.value = mCurValue.ToString();
    }



    public void SetIsActive(bool isActive)
    {
        mIsActive = isActive;
    }

    public void SetCompute(bool show = true)
    {
        mIsShowCompute = show;
        nComputeWid.gameObject.SetActive(show);
    }

    /// <summary>
    /// The first call (empty name and key) clears the table, each name is stored under keys[i]
    /// (keys needs at least name.Length entries), and the last call (empty name, non-empty key)
    /// builds the buttons. Clicks reach the handler through ClickNewButton.
    /// </summary>
    public void CreateBtList(String[] name, String[] keys, Action<String, NewNormalTips> nEventBt)
    {
        AddBtLis(string.Empty, string.Empty, true);
        
        for (int i = 0; i < name.Length; ++i )
        {
            AddBtLis(name[i], keys[i], true);
        }
        AddBtLis(string.Empty, "xxxx", true);
        nTempBtEvent = nEventBt;
    }

    /// <summary>
    /// An empty name acts as a command: an empty key clears every entry, any other key builds
    /// buttons from the current table. Otherwise isAdd stores or replaces the entry by key, and
    /// false removes it if present.
    /// </summary>
    public void AddBtLis(String name, String key, bool isAdd = true)
    {
        if (name == string.Empty)
        {
            if (key == string.Empty)
            {
                mMyBtDataList.Clear();
            }
            else
            {
                InitTipBt(mMyBtDataList);
            }
            return;
        }

        if (isAdd)
        {
            mMyBtDataList[key] = new MyBtData(name, key);
        }
        else
        {
            if (mMyBtDataList.ContainsKey(key))
            {
                mMyBtDataList.Remove(key);
            }
        }
    }

    private void ClickNewButton(GameObject go)
    {
        if (nTempBtEvent != null)
        {
            nTempBtEvent(go.name, this);
        }
    }

    /// <summary>
    /// Buttons are clones of nNewTempButton. Each clone gets the click handler, button i takes the
    /// i-th key of the table as its name and that entry's label, and clones beyond the table size
    /// are hidden.
    /// </summary>
    private void InitTipBt(Dictionary<String, MyBtData> mbs)
    {
        ManagerTemplate<UIManager>.instance.getCloneList(nNewTempButton, nNewTempButton.gameObject, new Vector3(0f, 86, 0f), 1, mbs.Count, nNewButtonList);
        nNewTempButton.gameObject.SetActive(false);

        List<String> key_list = new List<string>(mbs.Keys);
        int showcount = 0;
        for (int i = 0; i < nNewButtonList.Count; ++i)
        {
            Pool.GetComponent<UIEventListener>(nNewButtonList[i]).onClick = ClickNewButton;
            if ( i < mbs.Count)
            {
                nNewButtonList[i].gameObject.name = key_list[i];
                nNewButtonList[i].SetButtonLabel(mbs[key_list[i]].btName);
                nNewButtonList[i].gameObject.SetActive(true);
                ++showcount;
            }
            else
            {
                nNewButtonList[i].gameObject.SetActive(false);
            }
        }

        if (showcount > 0)
        {

            // Span from the first to the last shown button plus 200 becomes the height floor;
            // buttons at y 0 and 172 give 372. The background only grows here.
            mMinHeight = nNewButtonList[showcount - 1].gameObject.transform.localPosition.y - nNewButtonList[0].gameObject.transform.localPosition.y + 200;

            if (mMinHeight > nBack.height)
            {
                SetBack((int)mMinHeight);
            }
        }


    }

    private void OnEnable()
    {

    }

	/// <summary>
	/// Clears the widget list so End lays out only widgets added in the current _UpdateTips call.
	/// </summary>
	private void Begin ()
	{
        mWidgetList.Clear();
	}

    #region 排序布局
	private void End ()
	{
        // 第一步. 自动下排
        for (int i = 1; i < mWidgetList.Count; ++i)
        {
            // Each widget goes below the previous one by that widget's height plus MAXLINE; a
            // previous widget at y -100 with height 40 puts the next at y -155. The first widget
            // keeps its own position.
            mWidgetList[i].gameObject.transform.localPosition = AutoNextPos(mWidgetList[i - 1]) + new Vector3(0, -MAXLINE, 0);
        }

        // mWidgetList must hold at least one widget here, or indexing Count - 1 throws.
        UIWidget lastWidget = mWidgetList[mWidgetList.Count - 1];

        // Height runs from the title down to the last widget's bottom plus 90, then is clamped to
        // mMinHeight..600; a title at y 0 and a last widget at y -300 with height 50 give 440.
        int lastHeight = (int)(nTitle.transform.localPosition.y - lastWidget.transform.localPosition.y + lastWidget.height) + 90;
        if (lastHeight < mMinHeight)
        {
            lastHeight = (int)mMinHeight;
        }

        if (lastHeight > 600)
        {
            lastHeight = 600;
        }

        SetBack(lastHeight);
    }

    /// <summary>
    /// Offsets the tip by half its size: width 600 and height 400 place it at (-300, 200) and the
    /// mask at (300, -200). With PK cards present a third of the width comes off the offset (300
    /// becomes 100), and with more than one the vertical offset is fixed at 310. Compare tips keep
    /// their position. The end object sits half the width across and 26 up from the background's
    /// bottom.
    /// </summary>
    private void SetBack(int height)
    {
        nBack.height = height;
        int halfWidth = nBack.width / 2;
        int halfHeight =  nBack.height / 2;


        if (mPkTipsList.Count > 0)
        {
            halfWidth -= (nBack.width / 3);


            if (mPkTipsList.Count > 1)
            {
                halfHeight = 310;
            }
        }

        if (!mCompareTip)
        {
            gameObject.transform.localPosition = new Vector3(-halfWidth, halfHeight, 0);
            nMask.gameObject.transform.localPosition = new Vector3(halfWidth, -halfHeight, 0);
        }


        nEndObject.transform.localPosition = nBack.gameObject.transform.localPosition + new Vector3(nBack.width / 2, 26 - nBack.height, 0);
    }


    private void AddWidget(UIWidget go)
    {
        mWidgetList.Add(go);
    }


    /// <summary>
    /// Position lowered by the widget's height, which End uses as the anchor for the next widget.
    /// </summary>
    private Vector3 AutoNextPos(UIWidget go)
    {
        Vector3 pos = go.gameObject.transform.localPosition;
        pos.y -= go.height;
        return pos;
    }
    #endregion
    /// <summary>
    /// Stored for the next _UpdateTips, which passes it to TipsManager along with the other
    /// settings.
    /// </summary>
    public void SetTouBaoTimece(int times)
    {
        mTouBaoTimes = times;
    }
    /// <summary>
    /// Stored for the next _UpdateTips, which passes it to TipsManager.
    /// </summary>
    public void SetStone(NetProtocol.GemstoneColumnInfo stone)
    {
        mGemStoneColumnInfo = stone;
    }


    public void CloseTips()
    {
        ManagerTemplate<UIManager>.instance.CloseTips();
    }


    /// <summary>
    /// 添加比较
    /// </summary>
    private List<InvGameItem> mCompareInvGameItem = new List<InvGameItem>();
    private List<string> mKeyName = new List<string>();

    /// <summary>
    /// Compare items accumulate. _UpdateTips shows the first one in the companion tip and offers
    /// the second as its alternate, and the key names label the switch button.
    /// </summary>
    public void AddCompare(InvGameItem item, String keyName)
    {
        mCompareInvGameItem.Add(item);
        mKeyName.Add(keyName);
    }


    private InvGameItem nNextInvGameItem;

    private bool mCompareTip = false;

    /// <summary>
    /// Turns this instance into the companion compare tip. It hides the mask and close button,
    /// keeps its position in SetBack, and shows the switch button only when an alternate exists,
    /// labelled with the first key name. mKeyName becomes the caller's list object, so ChangeBt's
    /// swap also reorders the primary tip's list.
    /// </summary>
    public void SetCompareTip(InvGameItem igi, List<String> keyName)
    {
        mCompareTip = true;
        mKeyName = keyName;
        nNextInvGameItem = igi;

        nMask.SetActive(false);
        nCloseBt.gameObject.SetActive(false);
        nComputTipsBt.gameObject.SetActive(igi != null);

        if (mKeyName.Count > 0)
        {
            nComputTipsBt.SetButtonLabel(mKeyName[0]);
        }
    }

    /// <summary>
    /// Swaps the two labels, makes the item now shown the alternate, and shows the stored alternate
    /// instead. The alternate is read into _t first because SetCompareTip overwrites
    /// nNextInvGameItem.
    /// </summary>
    public void ChangeBt()
    {
        if (mKeyName.Count > 1)
        {
            String t = mKeyName[0];
            mKeyName[0] = mKeyName[1];
            mKeyName[1] = t;
        }
        InvGameItem _t = nNextInvGameItem;
        SetCompareTip(nCurTipsExData.nItem, mKeyName);
        ShowTips(_t);
    }

    public void ShowTips(long id)
    {
        ShowTips(new InvGameItem(id, 0, 0));
    }

    public void ShowTips(InvGameItem item)
    {
        _UpdateTips(item);
    }

    /// <summary>
    /// 重构提示框
    /// </summary>
    /// <param name="item">要显示的物品</param>
    private void _UpdateTips(InvGameItem item, bool isActive = false)
    {
        Begin();

        // Tip data is built from the settings stored in fields, together with the compare list.
        TipsExData data = ManagerTemplate<TipsManager>.instance.GetAllTipsContentForSunny(mTipsType,
        item, mTouBaoTimes, mIsActive, mGemStoneColumnInfo, mCompareInvGameItem);
        data.nItem = item;
        nCurTipsExData = data;
        data.gCfg = item.itemcfg;

        nTitle.text = item.itemcfg.goodsName;


        // The item slot is created on the first call and reused afterwards.
        if (mSlot == null)
        {
            mSlot = ManagerTemplate<UIManager>.instance.createItemSlot(nItemPos, UIManager.ObjectType.OT_ITEM);
        }

        if (item.itemcfg.sell == 0)
        {
            nMoney.text = "贩卖价格：不可贩卖";
        }
        else
        {
            nMoney.text = "贩卖价格：" + item.itemcfg.sell.ToString();
        }

        nIsEquip.gameObject.SetActive(data.isEquip);

        // The count passed to the slot stays -1 unless the stack holds more than one.
        int num = -1;
        if (item.total > 1)
        {
            num = item.total;
        }

        mSlot.UpdateSlot(item.itemcfg.id, null, false, num);

        // Career text is red, and turns green when the player's career matches the item's or the
        // item's career is 0.
        String job_text = "[ff0000]" + OTManager.instance.GetOT(item.requireJob.ToString()) + "[-]";

        if (PlayerManager.me.career == item.itemcfg.career || item.itemcfg.career == 0)
        {
            job_text = "[00ff00]" + OTManager.instance.GetOT(item.requireJob.ToString()) + "[-]";
        }

        String jishu = "COLOR_C_" + item.itemcfg.color;
        jishu = OTManager.instance.GetOT(jishu);

        String level_text = "[00ff00]";
        // The level turns red when the player's level is below the item's required level.
        if (PlayerManager.me.lv < item.itemcfg.level)
        {
            level_text = "[ff0000]";


        }

        // Items with no power use the plain layout, whose intro label becomes the first stacked
        // widget. Items with power use the power layout, which adds no widget here.
        if (data.ItemPower == 0)
        {
            nNoraml.SetActive(true);
            nNoraml1.SetActive(false);

            nItemDec0.text = "使用等级：" + level_text + item.itemcfg.level.ToString() + "级[-]";
            nItemDec0.text += "\n适用职业：" + job_text;
            nItemDec1.text = "[f0e5cc]" + item.itemcfg.intro;
            AddWidget(nItemDec1);
        }
        else
        {
            nNoraml.SetActive(false);
            nNoraml1.SetActive(true);

            nLabPowr.text = data.ItemPower.ToString();
            nTypeLab.text = jishu;
            nLvLab.text = "[9a7a55]等级：[-]" + level_text + item.itemcfg.level.ToString() + "级";
            nCarreLab.text = "[9a7a55]职业：[-][f9f0e7]" + job_text;
        }
        

        nComputeWid.gameObject.SetActive(mIsShowCompute);
        nNewTempButton.gameObject.SetActive(false);
        nStoneWid.gameObject.SetActive(false);
        //3 描述开始
        int jishu_num = 0;
        data.SortPro();
        // Labels are emptied first so entries from an earlier item do not remain. jishu_num
        // indexes both label lists, so each list needs one label per entry other than gem entries.
        foreach (UILabel lab in nBodyList) lab.text = string.Empty;
        foreach (UILabel lab in nBodyExList) lab.text = string.Empty;
        for (int i = 0; i < data.nProEx.Count; ++i )
        {
            TipsExData.TipPro pr = data.nProEx[i];

            if (pr.nkey == "描述")
            {
                nBodyList[jishu_num].text = pr.ndec;
                AddWidget(nBodyList[jishu_num]);
                ++jishu_num;
            }
            else if (pr.nkey == "宝石")
            {
                // Gem entries hold '#'-separated sprite names for up to five slots, and slots past
                // the names are hidden. '@' replaces the name with TB_TB_4, '$' tints the sprite
                // black, and both markers are stripped; "a#b$" shows a in white and b in black.
                String[] temp_str = pr.ndec.Split('#');
                Debug.Log(pr.ndec);

                for (int j = 0; j < nStoneList.Count && j < 5; ++j )
                {
                    if (temp_str.Length > j)
                    {
                        nStoneList[j].gameObject.SetActive(true);
                        String key_name = temp_str[j];
                        nStoneList[j].color = Color.white;
                        if (key_name.IndexOf('@') != -1)
                        {
                            key_name = "TB_TB_4";
                        }
                        else if (key_name.IndexOf('$') != -1)
                        {
                            nStoneList[j].color = Color.black;
                        }
                        else
                        {
                            nStoneList[j].color = Color.white;
                        }

                        key_name = key_name.Replace("@", string.Empty);
                        key_name = key_name.Replace("$", string.Empty);

                        nStoneList[j].spriteName = key_name;
                    }
                    else
                    {
                        nStoneList[j].gameObject.SetActive(false);
                    }
                }
                nStoneWid.gameObject.SetActive(true);
                AddWidget(nStoneWid);
            }
            else
            {
                // Other entries get their key as a header line, except 宝石属性, which shows only its
                // text. The extra text goes into the paired ex label, placed at x 200.
                if (pr.nkey != "宝石属性")
                    nBodyList[jishu_num].text = "[f0e5cc][" + pr.nkey + "][-]\n";
                else
                    nBodyList[jishu_num].text = string.Empty;

                nBodyList[jishu_num].text += pr.ndec;
                nBodyExList[jishu_num].text = "\n" + pr.nDecEx;

                nBodyExList[jishu_num].gameObject.transform.localPosition = new Vector3(200f, 0f, 0);
                AddWidget(nBodyList[jishu_num]);
                ++jishu_num;
            }
        }



        // The picker starts at the full stack, because mMaxValue is item.total and MaxItem moves
        // the value there.
        if (mIsShowCompute)
        {
            AddWidget(nComputeWid);
            mCurValue = 1;
            mMaxValue = item.total;
            MaxItem();
        }



        // Footer lists luck, insure and strengthen bonuses in green, each only when positive.
        nEndLab.text = "[00ff00]";
        if (data.luck > 0)
        {
            nEndLab.text += "幸运: +" + data.luck.ToString() + " ";
        }

        if (data.toubao > 0)
        {
            nEndLab.text += "投保: +" + data.toubao.ToString() + " ";
        }

        if (data.qiangHualv > 0)
        {
            nEndLab.text += "强化: +" + data.qiangHualv.ToString();
        }

        nIsBindLab.gameObject.SetActive(data.isBind);





        nTempPkTips.gameObject.SetActive(false);
        // PK cards are cloned before End because SetBack reads mPkTipsList's count.
        ManagerTemplate<UIManager>.instance.getCloneList(nTempPkTips, nTempPkTips.gameObject, Vector3.zero, 1, data.nProPk.Count, mPkTipsList);

        Vector3 v = (nTempPkTips.gameObject.transform.localPosition);

        if (!mCompareTip)
        {
            nComputTipsBt.gameObject.SetActive(false);//比较装备隐藏
        }
        End();
        // The first compare item goes to the companion tip, and the second, if present, becomes
        // the alternate for its switch button.
        if (mCompareInvGameItem.Count > 0)
        {
            NewNormalTips nt = (NewNormalTips)nComputTips.instance;
            InvGameItem igi = null;
            if(mCompareInvGameItem.Count > 1)
            {
                igi = mCompareInvGameItem[1];
            }
            nt.SetCompareTip(igi, mKeyName);
            nt.ShowTips(mCompareInvGameItem[0]);
        }

    }
}
