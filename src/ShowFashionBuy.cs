/*
 * Buy dialog for a fashion entry. SetInfo shows the sex-specific icon and name, then gathers up to
 * four cost options and lays them out on preset item slots. Those options are the first timed
 * goods and timed currency costs while info.status is 0, plus the first permanent goods and
 * currency costs. The buy button takes the first active, toggled slot and checks that the player
 * can pay. It then turns that slot's cost type into a FashionActiveReq, sends it through the
 * PureMVC facade and closes the panel. Close and cancel only close the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetProtocol;
using Config;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ShowFashionBuy : Panel
{
    public UISprite icon;
    public UILabel nameLabel;
    public UILabel desc;

    public UIButton btnClose;
    public UIButton btnBuy;
    public UIButton btnCancel;

    private FashionData cachedData;
    private System.Object _cachedItemData;
    /// <summary>
    /// Fixed layouts by option count: slot 0 for one option, slots 1–2 for two, slots 3–5 for three
    /// and slots 3–6 for four. With four options the list needs at least seven entries.
    /// </summary>
    public List<ShowFashionBuyItem> itemList = new List<ShowFashionBuyItem>();
    /// <summary>
    /// Holds cost objects of four unrelated types, which is why it is an untyped ArrayList.
    /// </summary>
    private ArrayList dataList = new ArrayList();

    public void SetInfo(FashionInfo info,FashionData data)
    {
        dataList.Clear();
        cachedData = data;
        // Player sex 1 picks manGoodsShowId, and any other value picks the woman icon.
        icon.spriteName = ManagerTemplate<PlayerManager>.instance.player.sex != 1? data.womanGoodsShowId:data.manGoodsShowId;
        nameLabel.text = data.name;
        desc.text = string.Empty;
        // A timed option needs a non-empty first value list and status 0, while a permanent option
        // only needs a first entry. The order of these checks decides which slot each option lands
        // in.
        if (data.timeBuyGoodsCost.Count > 0 && data.timeBuyGoodsCost[0].value.Count > 0 && info.status == 0)
        {
            dataList.Add(data.timeBuyGoodsCost[0]);
        }
        if (data.timeBuyCurrencyCost.Count > 0 && data.timeBuyCurrencyCost[0].value.Count > 0 && info.status == 0)
        {
            dataList.Add(data.timeBuyCurrencyCost[0]);
        }
        if (data.foreverBuyGoodsCost.Count > 0)
        {
            dataList.Add(data.foreverBuyGoodsCost[0]);
        }
        if (data.foreverBuyCurrencyCost.Count > 0)
        {
            dataList.Add(data.foreverBuyCurrencyCost[0]);
        }

        SetSuitableItemActive(dataList);
    }

    void Start()
    {
        UIEventListener.Get(btnClose.gameObject).onClick = OnBtnClose;
        UIEventListener.Get(btnBuy.gameObject).onClick = OnBtnBuy;
        UIEventListener.Get(btnCancel.gameObject).onClick = OnBtnCancel;
    }

    private void SetSuitableItemActive(ArrayList dataList)
    {
        int i;
        for (i = 0; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(false);
        }
        int count = dataList.Count;
        // Example: status 0 with all four costs gives count 4 and fills slots 3 to 6 in the order
        // timed goods, timed currency, permanent goods, permanent currency. A count of 0 leaves
        // every slot hidden.
        if (count == 1)
        {
            itemList[0].gameObject.SetActive(true);
            itemList[0].SetInfo(dataList[0]);
        }
        else if (count == 2)
        {
            itemList[1].gameObject.SetActive(true);
            itemList[1].SetInfo(dataList[0]);
            itemList[2].gameObject.SetActive(true);
            itemList[2].SetInfo(dataList[1]);
        }
        else if (count == 3)
        {
            itemList[3].gameObject.SetActive(true);
            itemList[3].SetInfo(dataList[0]);
            itemList[4].gameObject.SetActive(true);
            itemList[4].SetInfo(dataList[1]);
            itemList[5].gameObject.SetActive(true);
            itemList[5].SetInfo(dataList[2]);
        }
        else if (count == 4)
        {
            itemList[3].gameObject.SetActive(true);
            itemList[3].SetInfo(dataList[0]);
            itemList[4].gameObject.SetActive(true);
            itemList[4].SetInfo(dataList[1]);
            itemList[5].gameObject.SetActive(true);
            itemList[5].SetInfo(dataList[2]);
            itemList[6].gameObject.SetActive(true);
            itemList[6].SetInfo(dataList[3]);
        }
    }

    private void OnBtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
    }
    
    private void OnBtnBuy(GameObject go)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            // Only the first active slot whose toggle is on is bought. If no toggle is on, the
            // click does nothing.
            if (itemList[i].gameObject.activeSelf && itemList[i].toggle.value)
            {
                _cachedItemData = itemList[i].choosedData;
                // For data set through ShowFashionBuyItem.SetInfo by this panel, only one of these
                // casts is non-null.
                FashionTimeGoodsCost tmpFashionTimeGoodsCost = _cachedItemData as FashionTimeGoodsCost;
                FashionTimeCurrencyCost tmpFashionTimeCurrencyCost = _cachedItemData as FashionTimeCurrencyCost;
                FashionGoodsCost tmpFashionGoodsCost = _cachedItemData as FashionGoodsCost;
                FashionCurrencyCost tmpFashionCurrencyCost = _cachedItemData as FashionCurrencyCost;

                bool isEnourh = this.isEnourh(tmpFashionTimeGoodsCost, tmpFashionTimeCurrencyCost, tmpFashionGoodsCost, tmpFashionCurrencyCost);
                // On a shortfall isEnourh has already shown a tip, so the panel stays open.
                if (!isEnourh)
                    return;

                FashionActiveReq tmpReq = new FashionActiveReq();
		        tmpReq.id = cachedData.id;	

                // way is 2 for timed and 3 for permanent, and cost_way is 1 for goods and 0 for
                // currency. day is only non-zero for timed options.
                if (tmpFashionTimeGoodsCost != null)
                {
                    tmpReq.way = 2;
                    tmpReq.day = tmpFashionTimeGoodsCost.day;
                    tmpReq.cost_way = 1;
                }
                else if (tmpFashionTimeCurrencyCost != null)
                {
                    tmpReq.way = 2;
                    tmpReq.day = tmpFashionTimeCurrencyCost.day;
                    tmpReq.cost_way = 0;
                }
                else if (tmpFashionGoodsCost != null)
                {
                    tmpReq.way = 3;
                    tmpReq.day = 0;
                    tmpReq.cost_way = 1;
                }
                else if (tmpFashionCurrencyCost != null)
                {
                    tmpReq.way = 3;
                    tmpReq.day = 0;
                    tmpReq.cost_way = 0;
                }

                Facade.Instance.SendNotification(FashionCommand.NAME, tmpReq, "FASHION_ACTIVE_REQ");

                // The panel closes right after sending, without waiting for a reply.
                ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
                return;
            }
        }
        
    }

    /// <summary>
    /// Checks the one non-null cost against the player's stock. Goods costs compare the held count
    /// of that goods id, and currency costs compare player.gold. Timed costs read only value[0]. It
    /// shows a tip and returns false when the player is short, and returns true when every argument
    /// is null.
    /// </summary>
    private bool isEnourh(FashionTimeGoodsCost tmpFashionTimeGoodsCost,
        FashionTimeCurrencyCost tmpFashionTimeCurrencyCost,
        FashionGoodsCost tmpFashionGoodsCost,
        FashionCurrencyCost tmpFashionCurrencyCost)
    {
        bool isenourh = true;
        if (tmpFashionTimeGoodsCost != null)
        {
            if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(tmpFashionTimeGoodsCost.value[0].goodsId) < tmpFashionTimeGoodsCost.value[0].number)
            {
                isenourh = false;
                TipsManager.ShowTip("物品不足");
            }
        }
        else if (tmpFashionTimeCurrencyCost != null)
        {

            // Example: gold 50 against a cost of 80 fails with the currency tip. Gold 80 passes,
            // since the test is strictly less-than.
            if (ManagerTemplate<PlayerManager>.instance.player.gold < tmpFashionTimeCurrencyCost.value[0].value)
            {
                isenourh = false;
                TipsManager.ShowTip("元宝不足");
            }
        }
        else if (tmpFashionGoodsCost != null)
        {
            if (ManagerTemplate<ItemManager>.instance.SpecifyItemCount(tmpFashionGoodsCost.goodsId) < tmpFashionGoodsCost.number)
            {
                isenourh = false;
                TipsManager.ShowTip("物品不足");
            }
        }
        else if (tmpFashionCurrencyCost != null)
        {
            if (ManagerTemplate<PlayerManager>.instance.player.gold < tmpFashionCurrencyCost.value)
            {
                isenourh = false;
                TipsManager.ShowTip("元宝不足");
            }  
        }
        return isenourh;
    }

    private void OnBtnCancel(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
    }
}
