/*
 * Renders a row of purchasable offers and a points-exchange reward strip from the
 * PeopleBuyInfoResp cached in NewActivityManager. PeopleBuyView reads that response in Start and
 * redraws when protocol 20055 arrives. It clones the item template once per offer and reuses the
 * clones on later redraws. Each PeopleBuyItem looks up its config by id and shows the old and
 * current price with the currency icon that matches each price type. It also fills up to three
 * goods slots and sets the buy button from the server status. The exchange button is enabled only
 * when the response's integral reaches the exchange config's fen value.
 */
using System;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PureMVC.Patterns;
using PrireLin.Managers;
using UnityEngine;

public class PeopleBuyItem : UIViewBase
{
    public GameObject g1;
    public GameObject g2;
    public GameObject g3;
    public UILabel oldPrice;
    public UILabel price;
    public UIButton exchangeBtn;
    public UISprite oldYuanBao;
    public UISprite oldBangYuan;
    public UISprite oldBangJin;
    public UISprite yuanBao;
    public UISprite bangYuan;
    public UISprite bangJin;
    public UISprite arrow;
    /// <summary>
    /// Stays 0 until setInfo runs, and reward ignores clicks while it is 0.
    /// </summary>
    private int id;
    private NetProtocol.PeopleBuyInfo buyInfo;
    /// <summary>
    /// Goods slots are created on first use, one per goods index, and later setInfo calls reuse
    /// them.
    /// </summary>
    private List<CommonItemSlot> goodsItems = new List<CommonItemSlot>();

    void Start()
    {
        Pool.GetComponent<UIEventListener>(exchangeBtn).onClick = reward;
    }

    void reward(GameObject go)
    {
        Debug.Log("================ id is " + id);
        if(id != 0)
        {
            CfgPeopleBuy buyCfg = ManagerTemplate<NewActivityManager>.instance.getCfgPeopleBuy(id);
            PeopleBuyPrice priceInfo = buyCfg.price;
            // Checks the balance in the price's currency against the price. For example, a balance
            // of 100 and a price of 120 gives -20, so the charge panel opens and no purchase
            // request is sent.
            int leftMoney = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(priceInfo.type) - priceInfo.price;
            if (leftMoney >= 0)
            {
                ManagerTemplate<NewActivityManager>.instance.peopleBuyReq(id);
            }
            else
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Common4/Panel/JumpChargePanel", false, string.Empty, 0, null, 100); ;
            }
        }
       
    }

    void initView()
    {
       
    }

    /// <summary>
    /// Turns off all six currency icons first, because toPriceText only turns on the icon that
    /// matches each price. This stops a reused card from keeping an icon from an earlier offer.
    /// isShowArrow is false only for the last card in the row.
    /// </summary>
    public void setInfo(NetProtocol.PeopleBuyInfo info, bool isShowArrow)
    {
        id = info.id;
        buyInfo = info;

        CfgPeopleBuy buyCfg = getCfg();
        oldYuanBao.gameObject.SetActive(false);
        oldBangJin.gameObject.SetActive(false);
        oldBangYuan.gameObject.SetActive(false);
        yuanBao.gameObject.SetActive(false);
        bangJin.gameObject.SetActive(false);
        bangYuan.gameObject.SetActive(false);
        arrow.gameObject.SetActive(isShowArrow);
        oldPrice.text = toPriceText(buyCfg.oldPrice,1);
        price.text = toPriceText(buyCfg.price,0);
        List<PeopleBuyGoods> goods = buyCfg.goods;
        if(goods != null)
        {
            // Only the first three goods are shown, mapped to g1, g2 and g3. The index passed to
            // initGoods selects which cached slot is reused.
            for (int i = 0, len = goods.Count; i < len; i++)
            {
                if(i >= 3)
                {
                    break;
                }
                if (i == 0)
                {
                    initGoods(goods[i], g1,0);
                }else if(i == 1)
                {
                    initGoods(goods[i], g2,1);
                }else
                {
                    initGoods(goods[i], g3,2);
                }
            }
        }

        // Status 0 makes the button clickable. Status 2 keeps the same label but disables the
        // button. Any other status disables the button and shows the second label.
        if (info.status == 0)
        {
            exchangeBtn.isEnabled = true;
            exchangeBtn.SetButtonLabel("购     买", true);
        }else if(info.status == 2)
        {
            exchangeBtn.isEnabled = false;
            exchangeBtn.SetButtonLabel("购     买", true);
        }
        else
        {
            exchangeBtn.isEnabled = false;
            exchangeBtn.SetButtonLabel("已  购  买", true);
        }

    }

    /// <summary>
    /// type 1 selects the old-price icon set and 0 selects the current one. A currency string that
    /// matches no case falls back to the same icon as "gold". The method returns only the amount,
    /// as plain text.
    /// </summary>
    string toPriceText(PeopleBuyPrice price, int type)
    {
        switch ( price.type )
        {
            case "gold": 
                if (type == 1)
                {
                    oldYuanBao.gameObject.SetActive(true);
                }
                else
                {
                    yuanBao.gameObject.SetActive(true);
                }
                break;
            case "bind_gold":
                if (type == 1)
                {
                    oldBangYuan.gameObject.SetActive(true);
                }
                else
                {
                    bangYuan.gameObject.SetActive(true);
                }
                break;
            case "bind_coin":
                if (type == 1)
                {
                    oldBangJin.gameObject.SetActive(true);
                }
                else
                {
                    bangJin.gameObject.SetActive(true);
                }
                break;
            default:
                if (type == 1)
                {
                    oldYuanBao.gameObject.SetActive(true);
                }
                else
                {
                    yuanBao.gameObject.SetActive(true);
                }
                break;
        }


        return price.price + "";
    }

    void initGoods(PeopleBuyGoods buyGoods, GameObject gameObj, int index)
    {
        CommonItemSlot itemSlot = null;
        if (index < goodsItems.Count)
        {
            itemSlot = goodsItems[index];
        }
        else {
            // A new slot is parented under the anchor and scaled to 0.8. Its position in
            // goodsItems equals the goods index, because setInfo always calls this method in index
            // order 0, 1, 2.
            itemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(gameObj, UIManager.ObjectType.OT_ITEM);
            itemSlot.gameObject.transform.parent = gameObj.transform;
            itemSlot.gameObject.transform.localScale = new Vector3(0.8f, 0.8f , 0.8f);
            goodsItems.Add(itemSlot);
        }
        itemSlot.UpdateSlotWithNum(buyGoods.goodsId, Vector3.zero, buyGoods.number, itemSlot.txtItemName , true);
        itemSlot.border.gameObject.SetActive(true);
        itemSlot.gameObject.SetActive(true);
    }

    CfgPeopleBuy getCfg()
    {
        return ManagerTemplate<NewActivityManager>.instance.getCfgPeopleBuy(id);
    }
}

public class PeopleBuyView : Panel
{
    public UILabel desc;
    public UILabel time;
    public GameObject icopos;
    public UILabel integral;
    public UIButton exchangeBtn;
    public UIScrollView scrollView;
    public GameObject item;
    
    private PeopleBuyInfoResp resp;
    private TimeActivityInfoResp timeResp;
    /// <summary>
    /// Holds one card per offer index, cloned from the item template and reused across redraws.
    /// </summary>
    private List<PeopleBuyItem> items = new List<PeopleBuyItem>();
    private List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();
    CfgExhangePeopleBuy cfgExchange;

    void Start()
    {
        // The 20055 listener replaces resp and redraws the view. OnDestroy removes it again.
        ProtocolManager.instance.AddProtocolListener(20055, infoResp);
        Pool.GetComponent<UIEventListener>(exchangeBtn).onClick = exchange;
        resp = getPeopleBuyInfoResp();
        initView();
    }

    void OnDestroy()
    {
        ProtocolManager.instance.RemoveProtocolListener(20055, infoResp);
    }

    void exchange(GameObject go)
    {
        // Sends the exchange request under the same points-versus-fen rule that initExchangeReward
        // uses to enable the button.
        if(resp != null && cfgExchange != null && resp.integral >= cfgExchange.fen)
        {
            ManagerTemplate<NewActivityManager>.instance.peopleExchange();
        }
    }

    void infoResp(object[] args)
    {
        // The response arrives in args[1]. Any other type becomes null here, and initView then
        // returns without drawing.
        resp = args[1] as PeopleBuyInfoResp;
        initView();
    }

    public void initView()
    {
        timeResp = getTimeActivityResp();
        Debug.Log("===========================init view ");
        // Draws nothing when either response is missing or the activity status is 0, 4 or 5. The
        // labels and cards already on screen are left as they are.
        if (resp == null || timeResp == null || timeResp.time_act_info.status == 0 || timeResp.time_act_info.status == 5 || timeResp.time_act_info.status == 4)
        {
            return;
        }
        // The times are in seconds and are multiplied by 1000 before formatting. They are cast to
        // long first so the product cannot overflow an int, which any value above 2,147,483 would
        // do.
        string startTime = TimeManager.GetDate( (long)timeResp.time_act_info.start_time * 1000 , true);
        string endTime = TimeManager.GetDate((long)timeResp.time_act_info.end_time * 1000 , true);
        time.text = "活动时间："+startTime + " ~ " + endTime + "截止";
        integral.text = "您的积分：" + resp.integral +"";
        CfgActivityActivityData cfg = getTimeActivityConfig(timeResp.time_act_info.id);
        if(cfg != null)
        {
            desc.text = cfg.desc;
        }

        NetProtocol.PeopleBuyInfo[] infos = resp.info;
        if(infos != null && infos.Length > 0)
        {
            setItemInfo(infos);
        }
        initExchangeReward();
    }

    void setItemInfo(NetProtocol.PeopleBuyInfo[] infos)
    {
        if (infos != null)
        {
            for (int i = 0, len = infos.Length; i < len; i++)
            {
                GameObject obj = null;
                PeopleBuyItem item = null;
                // A new card is offset 320 units per index from the template, so index 2 sits 640
                // units to its right.
                if (i >= items.Count)
                {
                    Vector3 pos = this.item.transform.localPosition;
                    pos.x = pos.x + 320 * i;
                    obj =  (GameObject)Instantiate(this.item);
                    item = obj.GetComponent<PeopleBuyItem>();
                    obj.transform.parent = this.item.transform.parent;
                    obj.transform.localScale = this.item.transform.localScale;
                    obj.transform.localPosition = pos;
                    items.Add(item);
                }
                else
                {
                    item = items[i];
                    obj = item.gameObject;
                }
                obj.SetActive(true);
                // The last card gets no arrow, so arrows appear only between neighbouring cards.
                if(i == len - 1)
                {
                    item.setInfo(infos[i], false);
                }
                else
                {
                    item.setInfo(infos[i], true);
                }
            }
        }
    }

    TimeActivityInfoResp getTimeActivityResp()
    {
        return ManagerTemplate<NewActivityManager>.instance.getTimeActivityResp(9, 16);
    }

    CfgActivityActivityData getTimeActivityConfig(int id)
    {
        return ManagerTemplate<NewActivityManager>.instance.GetTimeActConfigByID(id);
    }

    PeopleBuyInfoResp getPeopleBuyInfoResp()
    {
        return ManagerTemplate<NewActivityManager>.instance.peopleBuyInfoResp;
    }

    CfgPeopleBuy getCfgPeopleBuy(int id)
    {
        return ManagerTemplate<NewActivityManager>.instance.getCfgPeopleBuy(id);
    }

    /// <summary>
    /// Only reached from initView after its null check, so resp is set here. The reward slots are
    /// laid out 120 units apart at 0.6 scale, so the third slot sits 240 units right of icopos.
    /// </summary>
    void initExchangeReward()
    {
        int exchangeId = resp.exchange_id;
        cfgExchange = ManagerTemplate<NewActivityManager>.instance.getCfgExchangePeopleBuy(exchangeId);
        if (cfgExchange == null)
            return;
        List<ExhangePeopleBuyGoods> goods = cfgExchange.goods;
        if(resp.integral >= cfgExchange.fen)
        {
            exchangeBtn.isEnabled = true;
        }
        else
        {
            exchangeBtn.isEnabled = false;
        }
        for (int i = 0, len = goods.Count; i < len; i++)
        {
            CommonItemSlot itemSlot = null;
            if (nRewardsGood.Count <= i)
            {
                Vector3 pos = icopos.transform.localPosition;
                pos.x = pos.x + i * 120;
                itemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                itemSlot.gameObject.transform.localPosition = pos;
                itemSlot.gameObject.transform.parent = icopos.transform;
                itemSlot.gameObject.transform.localScale = new Vector3(0.6f, 0.6f , 0.6f);
                nRewardsGood.Add(itemSlot);
            }
            else
            {
                itemSlot = nRewardsGood[i];
            }
            itemSlot.UpdateSlotWithNum(goods[i].goodsId, Vector3.zero, goods[i].number, nRewardsGood[i].txtItemName, true);
            itemSlot.border.gameObject.SetActive(true);
            itemSlot.gameObject.SetActive(true);
        }
    }
}
