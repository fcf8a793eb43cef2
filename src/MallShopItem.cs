/*
 * Renders one pooled shop list entry from one of six server message shapes: level sales, the mall,
 * a grocery shop, a clash shop, a dungeon point shop and a general shop. It also wires the entry's
 * buy button to a purchase dialog. Each setter fills the item slot, the original and discounted
 * price widgets and the status labels, then stores a purchase permission in flag and sets the
 * button's click handler. Prices carry a percent discount: the server value is multiplied by the
 * discount and divided by 100 only for display. The buy callbacks then send a Facade notification
 * or call MallManager.
 */
using Config;
using cs;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

// 商城商品

public class MallShopItem : PoolViewShowItem
{
    /// <summary>
    /// Holders for the item slot and the two price widgets; the properties below fetch the
    /// component from each holder on every access through GetObject.
    /// </summary>
    public ClonePrefab itemCP;
    public ClonePrefab oPriceCP;
    public ClonePrefab dPriceCP;
    public UILabel itemName;
    public UILabel otherInfo;
    public UISprite levelLimit;
    public UISprite hasBuy;
    public UISprite dicountIcon;
    public UILabel dicountLabel;

    public GameObject dPriceObj;
    public GameObject cPriceObj;

    public GameObject cPriceLine;
    public GameObject cPriceOption;
    public UISprite spCPriceBG;

    public UILabel txtCPriceTitle;

    public UIButton buy;
    /// <summary>
    /// Purchase permission computed by each setter and copied onto the button by Active; it keeps
    /// its last value until a setter runs again.
    /// </summary>
    private bool flag = true;
    private CommonItemSlot item { get { return itemCP.GetObject<CommonItemSlot>(true); } }
    private CurrencyOption oPrice { get { return oPriceCP.GetObject<CurrencyOption>(true); } }
    private CurrencyOption dPrice { get { return dPriceCP.GetObject<CurrencyOption>(true); } }

    /// <summary>
    /// All setters except SetAllShopInfo leave the button disabled, so those entries stay
    /// unclickable until Active is called after them.
    /// </summary>
    public void Active()
    {
        buy.isEnabled = flag;
    }

    // 商城限时促销
    internal void SetInfo(NetProtocol.LevelSaleGoods levelSaleGoods, int pageIndex)
    {
        // Entries are reused from a pool, so the discount badge is hidden first and shown again
        // only when this sale's discount is not 100.
        dicountIcon.gameObject.SetActive(false);
        var c = new CommonItem(levelSaleGoods.goods.g, (short)levelSaleGoods.goods.n);
        c.itemNameLabel = itemName;
        c.isGradientItemName = true;
        c.isNeedTips = true;
        item.isLocalItemNameShow = true;
        item.UpdateCommonItemSlot(c);
        var levelStrColor = "00ff13";
        // Compares the player's level with the sale level; for example, player level 30 and sale
        // level 35 give a red "[ff0000]Lv 35" and show the level lock sprite.
        bool levelLimitFlag = PlayerManager.me.lv < levelSaleGoods.level;
        if (levelLimitFlag)
        {
            levelStrColor = "ff0000";
        }
        otherInfo.text = "[" + levelStrColor + "]Lv " + levelSaleGoods.level.ToString();
        levelLimit.gameObject.SetActive(levelLimitFlag);

        // Only the first currency entry drives the displayed prices; the click handler later
        // offers every currency.
        var value = levelSaleGoods.currency[0].value;
        var dValue = GetDiscountValue(value, levelSaleGoods.discount);
        if (levelSaleGoods.discount != 100)
        {
            // Integer division turns the percent into the tenths shown with 折: 80 becomes "8折",
            // and 85 is also truncated to 8.
            dicountLabel.text = (levelSaleGoods.discount / 10).ToString() + "折";
            dicountIcon.gameObject.SetActive(true);
        }

        var op = CurrencyParam.Create(levelSaleGoods.currency[0].type, value);
        op.maskColor = ColorUtil.Create(170, 170, 167);
        oPrice.Init(op);
        var dp = CurrencyParam.Create(levelSaleGoods.currency[0].type, dValue / 100);
        dp.maskColor = ColorUtil.Create(254, 255, 194);
        dPrice.Init(dp);
        hasBuy.gameObject.SetActive(levelSaleGoods.is_buy != 0);

        // Buying is allowed only when the item is not yet bought and the player's level meets the
        // sale level.
        flag = levelSaleGoods.is_buy == 0 && PlayerManager.me.lv >= levelSaleGoods.level;
        buy.isEnabled = false;
        // The handler is assigned rather than added, which replaces any handler left from a
        // previous use of this pooled entry.
        Pool.GetComponent<UIEventListener>(buy).onClick = (go) =>
        {
            var currencyTypeList = new List<string>();
            var shopItemCurrencyList = new List<ShopItemCurrency>();
            // Every currency is offered with its price pre-multiplied by the discount; the final
            // argument is 100 wherever a pre-multiplied value is passed, and 1 where the dungeon
            // shop passes a raw price.
            for (int i = 0; i < levelSaleGoods.currency.Length; i++)
            {
                currencyTypeList.Add(levelSaleGoods.currency[i].type);
                var vValue = GetDiscountValue(levelSaleGoods.currency[i].value, levelSaleGoods.discount);
                shopItemCurrencyList.Add(ShopItemCurrency.Create(levelSaleGoods.currency[i].type, vValue, levelSaleGoods.currency[i].no, 100));
            }
            var closeParam = new CloseParam();
            closeParam.name = "UI/Prefab/Mall/ShopPanel";
            // The close parameters name the mall panel and carry the page index as a string.
            closeParam.funEx = pageIndex.ToString();
            ShopItemDialog.Show(ShopItemDialogParams.Create()
                .SetGoodsID(levelSaleGoods.goods.g)
                .SetNum(1)
                .SetMinNum(1).SetMaxNum(1)
                .SetItemNum(levelSaleGoods.goods.n)
                .SetShowCurrencyList(currencyTypeList)
                .SetEnableCurrencyList(shopItemCurrencyList)
                .SetExParams(levelSaleGoods.shopid)
                .SetCloseParam(closeParam)
                .SetOnBuy((shopItemEvent) =>
                {
                    var req = new NetProtocol.LevelSaleBuyReq { };
                    // These unboxing casts must match what was given to SetExParams and what the
                    // dialog reports as optionData, or they throw InvalidCastException.
                    req.shopid = (long)shopItemEvent.exParams;
                    req.no = (byte)shopItemEvent.optionData;
                    // send buy event
                    Facade.Instance.SendNotification(MallCommand.NAME, req, "level_goods_buy_req");
                }));
        };
    }

    /// <summary>
    /// Returns value times percent without dividing; the display code divides by 100, while the
    /// dialog lists receive the scaled number.
    /// </summary>
    private int GetDiscountValue(int value, int discount)
    {
        return value * discount;
    }

    // 商城信息
    internal void SetInfo(NetProtocol.MallShopInfo mallShopInfo, int pageIndex)
    {
        // Resets every overlay sprite because a pooled entry may still show the state of a
        // previous product.
        dicountIcon.gameObject.SetActive(false);
        levelLimit.gameObject.SetActive(false);
        hasBuy.gameObject.SetActive(false);
        CommonItem c;
        // Page 2 shows the slot with a count of -1 and single-unit prices; other pages use
        // max_count as the stack count and multiply both prices by it.
        if (pageIndex == 2)
        {
            c = new CommonItem(mallShopInfo.goods_id, -1);
        }
        else
        {
            c = new CommonItem(mallShopInfo.goods_id, (short)mallShopInfo.max_count);
        }
        c.itemNameLabel = itemName;
        c.isGradientItemName = true;
        item.isLocalItemNameShow = true;
        c.isNeedTips = true;

        item.UpdateCommonItemSlot(c);
        var levelStrColor = "00ff13";
        // A max_count of 0 turns the limit text red.
        if (mallShopInfo.max_count == 0)
        {
            levelStrColor = "ff0000";
        }

        int minCout = mallShopInfo.max_count;
        int maxCout = mallShopInfo.max_count;
        // A remaining count of 99 or more is treated as unlimited and opens a 1–99 quantity range;
        // otherwise minimum and maximum both equal max_count, so the quantity is fixed. For
        // example, remaincount 5 and max_count 10 give "限购5个" and a dialog locked at 10.
        if (mallShopInfo.person_rules.remaincount >= 99)
        {
            otherInfo.text = "[" + levelStrColor + "]无限制";
            minCout = 1;
            maxCout = 99;
        }
        else
        {
            otherInfo.text = "[" + levelStrColor + "]限购" + mallShopInfo.person_rules.remaincount.ToString() + "个";
        }

        var which_currencys = mallShopInfo.which_currencys[0];
        // Holds price times percent, for example 50 × 90 = 4500, and is divided by 100 only for
        // display.
        var discount = which_currencys.currency_value * which_currencys.currency_discount;
        if (which_currencys.currency_discount != 100)
        {
            dicountLabel.text = (which_currencys.currency_discount / 10).ToString() + "折";
            dicountIcon.gameObject.SetActive(true);
        }

        CurrencyParam o, d;
        if (pageIndex == 2)
        {
            o = CurrencyParam.Create(which_currencys.currency_type, which_currencys.currency_value * 1);
            d = CurrencyParam.Create(which_currencys.currency_type, discount * 1 / 100);
        }
        else
        {
            // Example: value 50, max_count 3 and discount 90 show an original price of 150 and a
            // discounted price of 4500 × 3 / 100 = 135.
            o = CurrencyParam.Create(which_currencys.currency_type, which_currencys.currency_value * mallShopInfo.max_count);
            d = CurrencyParam.Create(which_currencys.currency_type, discount * mallShopInfo.max_count / 100);
        }
        o.maskColor = ColorUtil.Create(170, 170, 167);
        oPrice.Init(o);
        d.maskColor = ColorUtil.Create(254, 255, 194);
        dPrice.Init(d);

        // Only a remaining count of exactly 0 blocks buying.
        flag = mallShopInfo.person_rules.remaincount != 0;
        buy.isEnabled = false;
        Pool.GetComponent<UIEventListener>(buy).onClick = (go) =>
        {
            var closeParam = new CloseParam();
            closeParam.name = "UI/Prefab/Mall/ShopPanel";
            closeParam.funEx = pageIndex.ToString();
            ShopItemDialog.Show(ShopItemDialogParams.Create()
                .SetGoodsID(mallShopInfo.goods_id)
                .SetMaxNum(maxCout)
                .SetMinNum(minCout)
                .SetNum(minCout)
                .SetShowCurrencyList(new string[] { which_currencys.currency_type})
                .SetEnableCurrencyList(new ShopItemCurrency[] { ShopItemCurrency.Create(which_currencys.currency_type, discount, null, 100) })
                .SetExParams(Tuple<long, byte>.Create(mallShopInfo.id, which_currencys.no))
                .SetCloseParam(closeParam)
                .SetOnBuy((shopItemEvent) =>
                {
                    var kv = (Tuple<long, byte>)shopItemEvent.exParams;
                    var req = new NetProtocol.MallBuyshopReq { };
                    req.shopid = kv.Item1;
                    // The quantity comes from the dialog, within the min/max range chosen above.
                    req.number = shopItemEvent.num;
                    req.currency_no = kv.Item2;
                    // send buy event
                    Facade.Instance.SendNotification(MallCommand.NAME, req, "mall_buy_req");
                }));
        };
    }

    // 奇幻的杂货铺

    internal void SetInfo(NetProtocol.ShopInfo mallShopInfo, int pageIndex)
    {
        string[] newcurrency_type;
        ShopItemCurrency[] newShopItemCurr;
        dicountIcon.gameObject.SetActive(false);
        levelLimit.gameObject.SetActive(false);
        hasBuy.gameObject.SetActive(false);
        otherInfo.text = string.Empty;
        // The server's number is used as the slot's displayed stack count.
        var c = new CommonItem(mallShopInfo.goodsid, (short)mallShopInfo.number);
        c.itemNameLabel = itemName;
        item.isLocalItemNameShow = true;
        c.isGradientItemName = true;
        c.isNeedTips = true;
        item.UpdateCommonItemSlot(c);

        // This shop shows no discount badge even when its discount differs from 100, although both
        // prices still reflect it.
        var discount = mallShopInfo.currency_value * mallShopInfo.discount;
        var o = CurrencyParam.Create(mallShopInfo.currency_type, mallShopInfo.currency_value);
        o.maskColor = ColorUtil.Create(170, 170, 167);
        oPrice.Init(o);
        var d = CurrencyParam.Create(mallShopInfo.currency_type, discount / 100);
        d.maskColor = ColorUtil.Create(254, 255, 194);
        dPrice.Init(d);

        // Status 2 allows buying and status 1 marks the entry as bought; any other status leaves
        // it unbuyable without the bought mark.
        flag = mallShopInfo.status == 2;
        hasBuy.gameObject.SetActive(mallShopInfo.status == 1);
        buy.isEnabled = false;

        // A bind_gold price also offers gold as a second payment option, at the same scaled price.
        if (mallShopInfo.currency_type == "bind_gold")
        {
            // 如果是绑定的铜钱， 那么需要要显示非绑定的铜钱
            newcurrency_type = new string[] { mallShopInfo.currency_type, "gold" };
            newShopItemCurr = new ShopItemCurrency[] {  ShopItemCurrency.Create(newcurrency_type[0], discount, null, 100) ,
                                                        ShopItemCurrency.Create(newcurrency_type[1], discount, null, 100) };
        }
        else
        {
            newcurrency_type = new string[] { mallShopInfo.currency_type };
            newShopItemCurr = new ShopItemCurrency[] { ShopItemCurrency.Create(newcurrency_type[0], discount, null, 100) };
        }

        // The currency arrays are built before the handler, so the closure captures them for this
        // product.
        Pool.GetComponent<UIEventListener>(buy).onClick = (go) =>
        {
            var closeParam = new CloseParam();
            closeParam.name = "UI/Prefab/Mall/ShopPanel";
            closeParam.funEx = pageIndex.ToString();
            ShopItemDialog.Show(ShopItemDialogParams.Create()
                .SetGoodsID(mallShopInfo.goodsid)
                .SetNum(1)
                .SetShowCurrencyList(newcurrency_type)
                .SetEnableCurrencyList(newShopItemCurr)
                .SetMaxNum(1)
                .SetMinNum(1)
                .SetItemNum(mallShopInfo.number)
                .SetExParams(mallShopInfo.shopid)
                .SetCloseParam(closeParam)
                .SetOnBuy((e) =>
                {
                    // Only the shop id is sent, through MythCommand rather than MallCommand.
                    var ext = (long)e.exParams;
                    // send buy event
                    Facade.Instance.SendNotification(MythCommand.NAME, ext, "myth_buy");
                })
            );
        };
    }

    // 乱位面商店
    public void SetClashMallInfo(NetProtocol.MallShopInfo mallShopInfo, int pageIndex)
    {
        // Single-price layout: hides the line widget, sets a 50-high background and clears the
        // price title.
        cPriceLine.gameObject.SetActive(false);
        spCPriceBG.height = 50;
        txtCPriceTitle.text = string.Empty;

        dicountIcon.gameObject.SetActive(false);
        levelLimit.gameObject.SetActive(false);
        hasBuy.gameObject.SetActive(false);
        // The slot always shows a count of -1 here, whatever the page.
        var c = new CommonItem(mallShopInfo.goods_id, -1);
        c.itemNameLabel = itemName;
        item.isLocalItemNameShow = true;
        c.isGradientItemName = true;
        c.isNeedTips = true;

        item.UpdateCommonItemSlot(c);
        var levelStrColor = "00ff13";
        if (mallShopInfo.max_count == 0)
        {
            levelStrColor = "ff0000";
        }

        int minCout = mallShopInfo.max_count;
        int maxCout = mallShopInfo.max_count;
        // Same unlimited threshold and quantity range as the mall setter, but the label counts
        // times (次) instead of items.
        if (mallShopInfo.person_rules.remaincount >= 99)
        {
            otherInfo.text = "[" + levelStrColor + "]无限制";
            minCout = 1;
            maxCout = 99;
        }
        else
        {
            otherInfo.text = "[" + levelStrColor + "]限购" + mallShopInfo.person_rules.remaincount.ToString() + "次";
        }

        var which_currencys = mallShopInfo.which_currencys[0];
        var discount = which_currencys.currency_value * which_currencys.currency_discount;
        if (which_currencys.currency_discount != 100)
        {
            dicountLabel.text = (which_currencys.currency_discount / 10).ToString() + "折";
            dicountIcon.gameObject.SetActive(true);
        }

        // Only the original price is shown; the discounted widget is hidden below, while the
        // dialog still charges the discounted amount.
        CurrencyParam o = CurrencyParam.Create(which_currencys.currency_type, which_currencys.currency_value * 1);
        o.maskColor = ColorUtil.Create(170, 170, 167);
        oPrice.Init(o);

        // These positions persist on the pooled entry; SetAllShopInfo reassigns them, but the
        // SetInfo overloads do not.
        cPriceOption.transform.localPosition = new Vector3(-45.0f, 0f, 0f);
        dPriceObj.gameObject.SetActive(false);
        cPriceObj.gameObject.transform.localPosition = dPriceObj.gameObject.transform.localPosition + Vector3.up * 30;

        flag = mallShopInfo.person_rules.remaincount != 0;
        buy.isEnabled = false;
        Pool.GetComponent<UIEventListener>(buy).onClick = (go) =>
        {
            var closeParam = new CloseParam();
            closeParam.name = "UI/Prefab/Mall/ShopPanel";
            closeParam.funEx = pageIndex.ToString();
            ShopItemDialog.Show(ShopItemDialogParams.Create()
                .SetGoodsID(mallShopInfo.goods_id)
                .SetMaxNum(maxCout)
                .SetMinNum(minCout)
                .SetNum(minCout)
                .SetShowCurrencyList(new string[] { which_currencys.currency_type})
                .SetEnableCurrencyList(new ShopItemCurrency[] { ShopItemCurrency.Create(which_currencys.currency_type, discount, null, 100) })
                .SetExParams(Tuple<long, byte>.Create(mallShopInfo.id, 1))
                .SetCloseParam(closeParam)
                .SetOnBuy((shopItemEvent) =>
                {
                    var kv = (Tuple<long, byte>)shopItemEvent.exParams;
                    var req = new NetProtocol.MallBuyshopReq { };
                    req.shopid = kv.Item1;
                    req.number = shopItemEvent.num;
                    req.currency_no = kv.Item2;
                    // send buy event
                    Facade.Instance.SendNotification(MallCommand.NAME, req, "mall_buy_req");
                }));
        };
    }

    /// <summary>
    /// Dungeon point shop entry: single unit, raw price with no discount, and purchase goes through
    /// MallManager by shop id.
    /// </summary>
    public void SetDungeonMallInfo(NetProtocol.ProbabilityShopInfo mallShopInfo, int pageIndex)
    {
        cPriceLine.gameObject.SetActive(false);
        spCPriceBG.height = 50;
        txtCPriceTitle.text = string.Empty;

        dicountIcon.gameObject.SetActive(false);
        levelLimit.gameObject.SetActive(false);
        hasBuy.gameObject.SetActive(false);
        var c = new CommonItem(mallShopInfo.goodsid, (short)mallShopInfo.number);
        c.itemNameLabel = itemName;
        c.isGradientItemName = true;
        c.isNeedTips = true;
        item.isLocalItemNameShow = true;
        item.UpdateCommonItemSlot(c);

        otherInfo.text = string.Empty;

        CurrencyParam o = CurrencyParam.Create(mallShopInfo.currency_type, mallShopInfo.currency_value * 1);
        o.maskColor = ColorUtil.Create(170, 170, 167);
        oPrice.Init(o);

        cPriceOption.transform.localPosition = new Vector3(-45.0f, 0f, 0f);
        dPriceObj.gameObject.SetActive(false);
        cPriceObj.gameObject.transform.localPosition = dPriceObj.gameObject.transform.localPosition + Vector3.up * 30;

        // Only status 0 allows buying.
        flag = mallShopInfo.status == 0;
        buy.isEnabled = false;
        Pool.GetComponent<UIEventListener>(buy).onClick = (go) =>
        {
            var closeParam = new CloseParam();
            closeParam.name = "UI/Prefab/Mall/ShopPanel";
            closeParam.funEx = pageIndex.ToString();
            ShopItemDialog.Show(ShopItemDialogParams.Create()
                .SetGoodsID(mallShopInfo.goodsid)
                .SetMaxNum(1)
                .SetMinNum(1)
                .SetNum(1)
                .SetItemNum(mallShopInfo.number)
                .SetShowCurrencyList(new string[] { o.currencyType })
                .SetEnableCurrencyList(new ShopItemCurrency[] { ShopItemCurrency.Create(o.currencyType, mallShopInfo.currency_value, null, 1) })
                .SetExParams(Tuple<long, byte>.Create(mallShopInfo.shopid, 0))
                .SetCloseParam(closeParam)
                .SetOnBuy((shopItemEvent) =>
                {
                    var kv = (Tuple<long, byte>)shopItemEvent.exParams;
                    ManagerTemplate<MallManager>.instance.BuyDungeonPointMallItem(kv.Item1);
                }));
        };
    }

    /// <summary>
    /// General shop entry that picks an affordable currency, lays out one or two prices by
    /// discount, and enables the button directly.
    /// </summary>
    public void SetAllShopInfo(NetProtocol.NewShopGoodsInfo mallShopInfo, int pageIndex)
    {
        // A null message returns early and leaves the entry showing whatever it held before.
        if (mallShopInfo == null)
            return;

        dicountIcon.gameObject.SetActive(false);
        dicountLabel.text = string.Empty;
        // A discount of 100 uses the single-price layout; any other value shows the line widget, a
        // 40-high background and the 原价 title.
        if (mallShopInfo.discount == 100)
        {
            cPriceLine.gameObject.SetActive(false);
            spCPriceBG.height = 50;
            txtCPriceTitle.text = string.Empty;
        }
        else
        {
            cPriceLine.gameObject.SetActive(true);
            spCPriceBG.height = 40;
            txtCPriceTitle.text = "原价";
        }

        levelLimit.gameObject.SetActive(false);
        otherInfo.text = string.Empty;
        // can_buy 1 marks the item bought and disables the button; unlike the other setters, the
        // button state is set here directly as well as through flag.
        hasBuy.gameObject.SetActive(mallShopInfo.can_buy == 1);
        buy.isEnabled = mallShopInfo.can_buy == 0;

        var c = new CommonItem(mallShopInfo.goods_id, (short)mallShopInfo.number);
        c.isNeedTips = true;
        // The slot's own name display is turned off and the name comes from the goods config; if
        // no config is found, the label keeps its previous text.
        item.isLocalItemNameShow = false;
        item.UpdateCommonItemSlot(c);

        var goodsConfig = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(mallShopInfo.goods_id);
        if (goodsConfig != null)
        {
            itemName.text = goodsConfig.goodsName;
        }

        // With no number limit, the limit text stays empty; a limit of 99999 also shows nothing.
        if (mallShopInfo.number_limit != null)
        {
            if (mallShopInfo.number_limit.number == 99999)
                otherInfo.text = string.Empty;
            else
            {
                // Example: limit 5 and 2 purchases show "[00ff00]限购3个"; at 0 remaining the text is
                // cleared.
                var lastCount = mallShopInfo.number_limit.number - mallShopInfo.buy_times;
                otherInfo.text = "[00ff00]限购" + lastCount.ToString() + "个";
                if (lastCount == 0)
                    otherInfo.text = string.Empty;
            }
        }
        // An unmet level requirement in the first buy condition overrides the limit text with a
        // red level label and shows the lock sprite.
        if (mallShopInfo.buy_conds.Length > 0 && PlayerManager.me.lv < mallShopInfo.buy_conds[0].value)
        {
            levelLimit.gameObject.SetActive(true);
            otherInfo.text = "[ff0000]Lv" + mallShopInfo.buy_conds[0].value;
        }

        // Picks the first price the player can afford and falls back to the first price. For
        // example, with [diamond 100, gold 500] and a player holding 50 diamond and 600 gold, gold
        // 500 is shown.
        var currencyType = mallShopInfo.price[0].type;
        var value = mallShopInfo.price[0].value;
        foreach (var price in mallShopInfo.price)
        {
            if (ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(price.type) >= price.value)
            {
                currencyType = price.type;
                value = price.value;
                break;
            }
        }

        CurrencyParam o = CurrencyParam.Create(currencyType, value);
        // The displayed discounted price is value × percent / 100; for example, 500 at 80 shows
        // 400.
        CurrencyParam d = CurrencyParam.Create(currencyType, value * mallShopInfo.discount / 100);
        o.maskColor = ColorUtil.Create(170, 170, 167);
        oPrice.Init(o);
        d.maskColor = ColorUtil.Create(254, 255, 194);
        dPrice.Init(d);

        // Undiscounted entries hide the discount widget and place the current price 7 above its
        // position; discounted entries show both prices at fixed offsets.
        if (mallShopInfo.discount == 100)
        {
            cPriceOption.transform.localPosition = new Vector3(-45.0f, 0f, 0f);
            dPriceObj.gameObject.SetActive(false);
            cPriceObj.gameObject.transform.localPosition = dPriceObj.gameObject.transform.localPosition + Vector3.up * 7;
        }
        else
        {
            cPriceOption.transform.localPosition = new Vector3(-12.0f, 0f, 0f);
            dPriceObj.gameObject.SetActive(true);
            cPriceObj.gameObject.transform.localPosition = new Vector3(60.0f, 26.0f, 0);
        }

        flag = mallShopInfo.can_buy == 0;
        Pool.GetComponent<UIEventListener>(buy).onClick = (go) =>
        {
            // The dialog lists every price, not just the affordable one chosen for display.
            var currencyTypeList = new List<string>();
            var shopItemCurrencyList = new List<ShopItemCurrency>();
            for (int i = 0; i < mallShopInfo.price.Length; i++)
            {
                currencyTypeList.Add(mallShopInfo.price[i].type);
                var vValue = GetDiscountValue(mallShopInfo.price[i].value, mallShopInfo.discount);
                // The currency type string is also stored as option data, so the buy callback can
                // read back which currency the player chose.
                shopItemCurrencyList.Add(ShopItemCurrency.Create(
                    mallShopInfo.price[i].type, 
                    vValue, 
                    mallShopInfo.price[i].type, // optiondata传入水晶类型
                    100));
            }
            var closeParam = new CloseParam();
            // This close target is the NPC shop panel and carries no page index, unlike the other
            // setters.
            closeParam.name = "UI/Prefab/Npc/ShopComPanel";
            ShopItemDialog.Show(ShopItemDialogParams.Create()
                .SetGoodsID(mallShopInfo.goods_id)
                .SetMaxNum(mallShopInfo.number_limit.number - mallShopInfo.buy_times)
                .SetMinNum(1)
                .SetNum(1)
                .SetItemNum(mallShopInfo.number)
                .SetShowCurrencyList(currencyTypeList)
                .SetEnableCurrencyList(shopItemCurrencyList)
                .SetExParams(mallShopInfo.shop_goods_id)
                .SetCloseParam(closeParam)
                .SetOnBuy((shopItemEvent) =>
                {
                    var req = new NetProtocol.BuyShopGoodsReq { };
                    // The shop goods id comes back through exParams, and the chosen currency comes
                    // back through optionData.
                    req.shop_goods_id = (int)shopItemEvent.exParams;
                    req.num = (short)shopItemEvent.num;
                    req.cost_type = (string)shopItemEvent.optionData;
                    ManagerTemplate<MallManager>.instance.BuyAllMallItem(req);
                }));
        };
    }
}
