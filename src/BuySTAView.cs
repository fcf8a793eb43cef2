/*
 * Stamina recovery dialog. When the player holds item 201027 or 201024 it offers to use one;
 * otherwise it offers to exchange gold for stamina at a price tier chosen by how many purchases
 * were already made. InitPlane runs on every enable and picks which sub-view to show, and the OK
 * button then routes to UseSta or BuySta, both of which hide the dialog. BuySta checks gold before
 * remaining purchases and only then sends DUNGEONS_BUY_STA to DungeonsCommand. It reads the tier
 * set by ShowGoldInfo, so the gold view must have been built first.
 */
using System;
using System.Collections.Generic;
using Config;
using PureMVC.Patterns;
using UnityEngine;


public class BuySTAView : UIViewBase
{
    private void Start()
    {
        Pool.GetComponent<UIEventListener>(this.nTb).onClick = new UIEventListener.VoidDelegate(this.OnClickedOKBtn);
    }

    private void OnClickedOKBtn(GameObject go)
    {
        // Stamina at or above 500 blocks both the item and the gold path, showing tip 2603
        // instead.
        if (PlayerManager.me.sta >= 500)
        {
            TipsManager.ShowTip(2603);
            return;
        }
        if (this.GetUseGoodID() > 0)
        {
            this.UseSta();
        }
        else
        {
            this.BuySta();
        }
    }

    public void InitPlane()
    {
        int useGoodID = this.GetUseGoodID();
        // The two sub-views are mutually exclusive; the branch below sets them again with the same
        // values.
        this.goodViewObj.SetActive(useGoodID > 0);
        this.goldViewObj.SetActive(useGoodID <= 0);
        if (useGoodID > 0)
        {
            this.goodViewObj.SetActive(true);
            this.goldViewObj.SetActive(false);
            this.ShowGoodsInfo(useGoodID);
        }
        else
        {
            this.goodViewObj.SetActive(false);
            this.goldViewObj.SetActive(true);
            this.ShowGoldInfo();
        }
        this.nCurTiLi.text = "当前体力：（" + PlayerManager.me.sta.ToString() + "/100）";
    }

    /// <summary>
    /// Returns the first held item of the two IDs, checking 201027 before 201024, or 0 when neither
    /// is held. Callers treat any positive value as the item path.
    /// </summary>
    private int GetUseGoodID()
    {
        if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(((long)201027)) > 0)
        {
            return 201027;
        }
        if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(((long)201024)) > 0)
        {
            return 201024;
        }
        return 0;
    }

    private void ShowGoodsInfo(int itemID)
    {
        this.nTb.SetButtonLabel("使  用", true);
        List<InvGameItem> list = ManagerTemplate<ItemManager>.instance.SpecifyItem(((long)itemID));
        InvGameItem invGameItem = list[0];
        // The slot is created once and reused; later calls only refresh its item ID and count.
        if (this.mSlot == null)
        {
            this.mSlot = ManagerTemplate<UIManager>.instance.createItemSlot(this.nItemPos, UIManager.ObjectType.OT_ITEM);
            this.mSlot.border.gameObject.SetActive(true);
        }
        this.mSlot.UpdateSlotWithNum(itemID, Vector3.zero, ManagerTemplate<ItemManager>.instance.SpecifyItemCount(itemID), null, true);
        this.nTitle.text = "是否使用" + invGameItem.itemcfg.name + "恢复体力?";
        // The item's otherValue is shown as the stamina it restores.
        this.nCurAdd.text = invGameItem.itemcfg.otherValue.ToString();
    }

    private void ShowGoldInfo()
    {
        this.nTb.SetButtonLabel("兑   换", true);
        // Picks the price tier by purchases made, clamped to the last row. With 3 rows, times 5
        // selects row 2 and times 1 selects row 1.
        if (ManagerTemplate<DungeonManager>.instance.nBuyStaResp.times >= ManagerTemplate<DungeonManager>.instance.nBuyStaDataTbl.data.Count)
        {
            this.sb = ManagerTemplate<DungeonManager>.instance.nBuyStaDataTbl.data[ManagerTemplate<DungeonManager>.instance.nBuyStaDataTbl.data.Count - 1];
        }
        else
        {
            this.sb = ManagerTemplate<DungeonManager>.instance.nBuyStaDataTbl.data[(int)ManagerTemplate<DungeonManager>.instance.nBuyStaResp.times];
        }
        this.txtGoldDesc.text = "主线副本可以获得大量的经验和特殊材料，快快花费" + this.sb.price.val + "元宝兑换" + this.sb.point + "体力吧！";
        this.txtGoldTitle.text = "是否使用" + this.sb.price.val.ToString() + "元宝兑换体力?";
        this.txtGoldCount.text = this.sb.price.val.ToString();
        this.txtGoldAdd.text = this.sb.point.ToString();
        this.nClonePrefab.SetActive(true);
        // Refreshes the gold currency display with the player's current gold.
        this.nClonePrefab.GetObject<CurrencyOption>(true).Init(CurrencyParam.Create("gold", PlayerManager.me.gold));
        this.nTimece.text = "剩余购买次数：" + this.GetCurBuyTimes();
    }

    public void ShowPlane()
    {
        this.OnEnable();
    }

    /// <summary>
    /// Unity calls OnEnable each time the dialog is activated, so the panel is rebuilt from current
    /// item counts and purchase state; ShowPlane goes through the same path.
    /// </summary>
    private void OnEnable()
    {
        this.InitPlane();
    }

    private int GetCurBuyTimes()
    {
        // A VIP value of 98 is looked up as VIP level 1.
        int vip = (int)PlayerManager.me.vip;
        if (PlayerManager.me.vip == 98)
        {
            vip = 1;
        }
        // Privilege 14 holds the purchase limit as a string, and a missing entry counts as 0. For
        // example, a limit of "5" with times 2 leaves 3 purchases.
        string vipPrivilege = ManagerTemplate<VipManager>.instance.GetVipPrivilege(vip, 14);
        int num = 0;
        if (vipPrivilege != null)
        {
            num = int.Parse(vipPrivilege);
        }
        return num - (int)ManagerTemplate<DungeonManager>.instance.nBuyStaResp.times;
    }

    public void BuySta()
    {
        CloseParam param = new CloseParam();
        param.name = "UI/Prefab/Dungeons/DungeonsPanel";
        // Gold is checked first, so a player short of gold goes to the charge panel even with no
        // purchases left. param names the dungeons panel for the jump panels.
        if (this.sb.price.val > PlayerManager.me.gold)
        {
            TipsManager.ShowTip(2601);
            JumpChargePanel.Show(param);
        }
        else if (this.GetCurBuyTimes() <= 0)
        {
            JumpVIPPanel.Show(PrireLin.Managers.OTManager.instance.GetOT(TipsManager.GetTipsStrID(2602)), param);
        }
        else
        {
            Facade.Instance.SendNotification(DungeonsCommand.NAME, null, "DUNGEONS_BUY_STA");
        }
        // The dialog hides on every outcome, including the two refusal paths.
        base.gameObject.SetActive(false);
    }

    public void UseSta()
    {
        List<InvGameItem> list = ManagerTemplate<ItemManager>.instance.SpecifyItem(((long)this.GetUseGoodID()));
        InvGameItem invGameItem = list[0];
        if (invGameItem != null)
        {
            // Uses one item by its inventory entry id from miteminfo, not by the config item ID.
            ItemManager.UseItem(invGameItem.miteminfo.id, 1);
        }
        base.gameObject.SetActive(false);
    }

    public GameObject goodViewObj;

    public UILabel nTitle;

    public UILabel nCurAdd;

    public GameObject nItemPos;

    private CommonItemSlot mSlot;

    public GameObject goldViewObj;

    public ClonePrefab nClonePrefab;

    public UILabel nTimece;

    public UILabel nMoenyLab;

    public UILabel txtGoldTitle;

    public UILabel txtGoldDesc;

    public UILabel txtGoldCount;

    public UILabel txtGoldAdd;

    public UILabel nCurTiLi;

    public UIButton nTb;

    /// <summary>
    /// Price tier set by ShowGoldInfo and read by BuySta for the gold check.
    /// </summary>
    private Config.StaBuy sb;
}
