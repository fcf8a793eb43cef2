/*
 * Drives the wishing panel. OnEnable requests the wish list and starts a once-per-second cooldown
 * check. UpdateFrame reads SocialManager's wish list and either opens the detail view for a single
 * wish or lays out a grid of wish items. Choosing an item stores its blessing data and opens a
 * shared confirm dialog tagged by nDataEx. EnterTiShi then sends the request that matches the tag.
 * The detail view shows the reward state, the blessing progress and a log of who blessed, and
 * UpdateTime keeps the wish button's cooldown current once a wish is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using NetProtocol;
using PrireLin.Managers;

/// <summary>
/// 许愿面板
/// </summary>
public class WishPanel : MonoBehaviour {
    public Social_NewPanel nParent;
    public WishItem nTempItem;
    private List<WishItem> mShopBTList = new List<WishItem>();
    public ClonePrefab nClonePrefab;
    private TiShiView nTiShiPlane;
    public GameObject nOtherPlane;
    public UISlider nSlide;
    private int needGold = 10;
    public GameObject nOneItempos;
    public UILabel nOneItemName;
    private CommonItemSlot nOneItemSlot;
    public UILabel tipsText;
    private Config.BlessingData mCurBlessData;
    public UILabel nSlideLab;

    public UIButton nbtnGetWish;		//领取按钮
    public UILabel getWishText;

    public UIButton nbtnWantWish;       //许愿按钮
    private WishingInfo mCurWishingInfo;
    public UILabel wishDesc;
    public UILabel TimeLabel;
    /// <summary>
    /// The wish button sends a seek-blessing request directly, without going through the confirm
    /// dialog that EnterTiShi's OK branch uses.
    /// </summary>
    void Start() {
        Pool.GetComponent<UIEventListener>(nbtnWantWish).onClick = OnClickBtnWantWish;
    }

    void OnClickBtnWantWish(GameObject go)
    {
        NetProtocol.SeekingBlessingsReq nMsg = new NetProtocol.SeekingBlessingsReq();
        ProtocolManager.instance.SendMessage((int)NetProId.SEEKING_BLESSINGS_REQ, nMsg);

    }


    /// <summary>
    /// Formats seconds as zero-padded hours and minutes, for example 3725 gives 01小时02分. Hours are
    /// not capped, so 360000 gives 100小时00分, and negative input returns 00:00:00 in a different
    /// format.
    /// </summary>
    public string _getTimeStr(long timeTemp)
    {
        if (timeTemp < 0)
        {
            return "00:00:00";
        }

        long s = timeTemp % 60;
        long m = (timeTemp / 60) % 60;
        long h = timeTemp / 3600;

        string sstr = string.Empty;
        string mstr = string.Empty;
        string hStr = string.Empty;
        if (s < 10)
        {
            sstr = "0";
        }
        sstr += s.ToString();
        if (m < 10)
        {
            mstr = "0";
        }
        mstr += m.ToString();
        if (h < 10)
        {
            hStr = "0";
        }
        hStr += h.ToString();
        string timestr = hStr + "小时" + mstr + "分";

        return timestr;
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetWish() {

        NetProtocol.WishingRewardReq nMsg = new NetProtocol.WishingRewardReq();
        ProtocolManager.instance.SendMessage((int)NetProId.WISHING_REWARD_REQ, nMsg);
    }

    /// <summary>
    /// Builds the dialog from nClonePrefab on its first show and routes both of its buttons to
    /// EnterTiShi. Hiding before the dialog exists returns early, so the dialog is never built just
    /// to be hidden.
    /// </summary>
    private void ShowTiShi(bool isShow) {
        if (!isShow && nTiShiPlane == null)
            return;

        if (nTiShiPlane == null) {
            nTiShiPlane = (TiShiView)nClonePrefab.instance;
            nTiShiPlane.setEvent(EnterTiShi, EnterTiShi);
        }

        nClonePrefab.SetActive(isShow);
    }

    /// <summary>
    /// 显示Other界面
    /// </summary>
    private void _showOtherPlane(NetProtocol.WishingInfo winfo)
    {
        int notshow = 0;
        // reward_status 1 is the only claimable state and the only one that turns the Social1 red
        // point on. Statuses 0 and 2 disable the button, and any other value leaves the button
        // unchanged while still clearing the red point.
        if (winfo.reward_status ==0) {
            nbtnGetWish.isEnabled = false;
            getWishText.text = "[b]不 可 领";
        } else if (winfo.reward_status == 1) {
            notshow = 1;
            nbtnGetWish.isEnabled = true;
            getWishText.text = "[b]领   取";
        } else if (winfo.reward_status ==2) {
            notshow = 0;
            nbtnGetWish.isEnabled = false;
            getWishText.text = "[b]已 领 取";
        }

        ManagerTemplate<RedPointManager>.instance.updateRedPoint("Social1", notshow);


        // Storing the info here is what starts UpdateTime's cooldown checks.
        mCurWishingInfo = winfo;
        ShowTiShi(false);
        Config.BlessingData bd = ManagerTemplate<SocialManager>.instance.getBlessingData(winfo.wishing_id);
        nOtherPlane.SetActive(true);


        // The item slot is created once and reused on later calls.
        if (nOneItemSlot == null)
        {
            nOneItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(nOneItempos, UIManager.ObjectType.OT_ITEM);
        }

        CommonItem ci = new CommonItem(bd.goods.gid, bd.goods.number);
        ci.itemNameLabel = nOneItemName;
        ci.hasBorder = false;
        nOneItemSlot.UpdateCommonItemSlot(ci);
        nOneItemName.gameObject.SetActive(true);

        nSlideLab.text = winfo.blessing_times.ToString() + "/" + winfo.max_times.ToString();
        // Float division, so 3 of 5 blessings gives 0.6 rather than an integer 0.
        nSlide.value = ((float)winfo.blessing_times / winfo.max_times);

        // The log is rebuilt from empty on each call. Elapsed time is bucketed by whole minutes:
        // under one minute still reads as 1 minute, and under 60 minutes shows the minutes. Under
        // 600 minutes shows whole hours, for example 7300 s is 121 minutes and then 7300/3600 = 2
        // hours. Anything older is capped at 10 hours.
        wishDesc.text = string.Empty;
        for (int i=0;i< ManagerTemplate<SocialManager>.instance.nWishListResp.blessing_log.Length;i++)
        {
            NetProtocol.BlessingLog bl = ManagerTemplate<SocialManager>.instance.nWishListResp.blessing_log[i];
            string timestr = string.Empty;
            long subTime = ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - bl.time;
            if (subTime/60 < 1)
            {
                timestr = "1分钟前";
            }
            else if (subTime/60 < 60)
            {
                long sub_m = subTime / 60;
                timestr = sub_m.ToString()+"分钟前";
            }
            else if(subTime/60 < 600)
            {
                timestr = (subTime/3600).ToString() + "小时前";
            }
            else
            {
                timestr = "10小时前";
            }
            wishDesc.text += "[ffcc00]"+bl.player_name+"[-] [b2977c]对你进行祝福[-]\n          [ffd5ac]"+ timestr +"[-]\n\n";
        }


        tipsText.text = "[b]每天刷新一次，领取奖励才能刷新。";
    }

    /// <summary>
    /// 转菊花
    /// </summary>
    public void EnterTiShi(GameObject go) {
        // Dispatches on the tag held in nDataEx. OK and NotEnough hide the dialog before acting.
        // ClickWish sends the wish request and leaves the dialog open.
        if (nTiShiPlane.nDataEx == "OK") {
            ShowTiShi(false);

            NetProtocol.SeekingBlessingsReq nMsg = new NetProtocol.SeekingBlessingsReq();
            ProtocolManager.instance.SendMessage((int)NetProId.SEEKING_BLESSINGS_REQ, nMsg);
        } else if (nTiShiPlane.nDataEx == "NotEnough") {
            ShowTiShi(false);

            CloseParam param_temp = new CloseParam();
            param_temp.name = "UI/Prefab/Social/SocialPanel";
            JumpChargePanel.Show(param_temp);
        }else if(nTiShiPlane.nDataEx == "ClickWish") {
            NetProtocol.WishingReq nMsg = new NetProtocol.WishingReq();
            // mCurBlessData must have been set by ClickWishBT, and its id is narrowed to Int16 for
            // the request.
            nMsg.wishing_id = (Int16)mCurBlessData.id;
            ProtocolManager.instance.SendMessage((int)NetProId.WISHING_REQ, nMsg);
        }
    }


    public void ClearBt() {
        // Hides the items rather than destroying them, so CreateShopBT can reuse them.
        for (int i = 0; i < mShopBTList.Count; i++) {
            mShopBTList[i].gameObject.SetActive(false);
        }
    }


    public void UpdateFrame() {
        // The detail plane is hidden first and reopened only when exactly one wish exists. Zero or
        // several wishes show the item grid with the Social1 red point on, and a null list shows
        // nothing.
        nOtherPlane.SetActive(false);
        NetProtocol.WishingInfo[] wiInfos = ManagerTemplate<SocialManager>.instance.nWishListResp.wishing_info;
        if (wiInfos != null) {
            if (wiInfos.Length == 1) {
                _showOtherPlane(wiInfos[0]);
            } else {
                ManagerTemplate<RedPointManager>.instance.updateRedPoint("Social1",1);
                CreateShopBT(wiInfos);
            }
        }
    }



    void OnEnable()
    {

        // A fresh wish list is requested on every enable. UpdateTime runs at once and then every
        // second.
        ProtocolManager.instance.SendMessage((int)NetProId.WISHING_LIST_REQ, null);

        InvokeRepeating("UpdateTime", 0f, 1f);

    }



    void UpdateTime()
    {
        // Does nothing until _showOtherPlane has stored a wish, and also skips a tick while the
        // list or the blessing data is missing.
        if(mCurWishingInfo != null)
        {
            NetProtocol.WishingListResp wishListResp = ManagerTemplate<SocialManager>.instance.nWishListResp;
            Config.BlessingData bd = ManagerTemplate<SocialManager>.instance.getBlessingData(mCurWishingInfo.wishing_id);
            if (wishListResp != null && bd != null)
            {
                int cd = bd.seekBlessingCd;
                byte is_seek_blessing = wishListResp.is_seek_blessing;
                int last_seek_blessing_time = wishListResp.last_seek_blessing_time;
                // Remaining cooldown is cd minus the time since the last seek. For example, cd
                // 3600 with 1000 s elapsed leaves 2600, which disables the button, shows the
                // countdown and clears the tip text. Zero or below re-enables the button.
                long subtime = cd - (ManagerTemplate<TimeManager>.instance.CurServerTimeSec() - last_seek_blessing_time);
 

                if (subtime > 0)
                {
                    nbtnWantWish.isEnabled = false;
                    TimeLabel.text = "[b]" + TimeManager.FormatTime(subtime, false);
                    tipsText.text = string.Empty;
                }
                else
                {
                    nbtnWantWish.isEnabled = true;
                    TimeLabel.text = string.Empty;
                }
            }

        }
    }




    /// <summary>
    /// 点击祝福按钮
    /// </summary>
    public void ClickWishBT(Config.BlessingData bd) {
        // Keeps the chosen data for EnterTiShi's ClickWish branch and tags the dialog so its
        // buttons reach that branch.
        mCurBlessData = bd;
        ShowTiShi(true);
        nTiShiPlane.setBtName("确  定", 0, 0, 1);
        nTiShiPlane.nDataEx = "ClickWish";
        string str= "您许愿的物品需要[00ff00]"+ bd.blessingCount + "[-]次的好友祝福\n是否确定许愿";
        nTiShiPlane.setDec(str, 0, 0);
    }

    /// <summary>
    /// 创建界面中当前Tab对应的商店按钮
    /// </summary>
    public void CreateShopBT(NetProtocol.WishingInfo[] wiInfos) {
        // The template itself stays hidden, and only its clones are shown.
        nTempItem.gameObject.SetActive(false);

        ClearBt();

        // Lays out three items per row, 310 apart across and 230 down per row, so index 4 sits at
        // +310, -230 from the template. Clones are made only when the list is shorter than needed.
        // Reused items keep the position they were created with, which is the slot for the same
        // index.
        for (int i = 0; i < wiInfos.Length; i++) {
            Vector3 gPos = nTempItem.gameObject.transform.localPosition;
            gPos.x += (i % 3) * 310;
            gPos.y -= (i / 3) * 230;

            if (mShopBTList.Count <= i) {
                GameObject go = (GameObject)Instantiate(nTempItem.gameObject);
                go.transform.parent = nTempItem.gameObject.transform.parent;
                go.transform.localScale = new Vector3(1, 1, 1);
                go.transform.localPosition = gPos;
                mShopBTList.Add(go.GetComponent<WishItem>());
            }
            mShopBTList[i].setInfo(this, ManagerTemplate<SocialManager>.instance.getBlessingData(wiInfos[i].wishing_id));

            mShopBTList[i].gameObject.SetActive(true);

        }
    }

}
