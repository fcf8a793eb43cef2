/*
 * Draws one row of the festival discount shop. SetData fills the item slot, the limit and
 * remaining counts, the original and discounted prices and the discount label from a MallShopInfo,
 * and keeps that info for the buy button. Clicking buy opens ShopItemDialog priced from the first
 * currency entry only. Its buy callback sends a mall_buy_req notification to MallCommand, with the
 * shop id carried through the dialog's extra parameters. SetData must have run before a click,
 * since the click reads curShopInfo.
 */
using System;
using UnityEngine;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class FestivalShopItem : MonoBehaviour
{
    //商品模板
    public ClonePrefab itemCP;

    //原价
    public ClonePrefab oPriceCP;
    //打折价
    public ClonePrefab dPriceCP;
    //折扣label
    public UILabel dicountLabel;
    //折扣Icon
    public UISprite dicountIcon;



    //商品名称
    public UILabel txtItemName;
    //剩余数量
    public UILabel txtRestCount;
    //限购数量
    public UILabel txtLimitCount;
    //购买按钮
    public UIButton btnBuy;
    //商城商品信息
    private MallShopInfo curShopInfo;
    //物品模板
    private CommonItemSlot item { get { return itemCP.GetObject<CommonItemSlot>(true); } }
    /// <summary>
    /// Each access asks the ClonePrefab for its CurrencyOption, passing true; the property keeps no
    /// cached copy of its own.
    /// </summary>
    private CurrencyOption oPrice { get { return oPriceCP.GetObject<CurrencyOption>(true); } }
    private CurrencyOption dPrice { get { return dPriceCP.GetObject<CurrencyOption>(true); } }
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnBuy).onClick = OnClickedBuy;
    }

    void OnClickedBuy(GameObject go)
    {
        //打折特价活动打开的购买界面，特殊处理
        CloseParam closeParams = new CloseParam();
        closeParams.name = "UI/Prefab/Mall/ShopPanel";
        closeParams.funEx = "1";

        // The dialog's only enabled price is currency_value * currency_discount / 100 in integer
        // arithmetic, matching dPrice in SetData: value 150 with discount 80 gives 12000 / 100 =
        // 120. The quantity runs from 1 to max_count and starts at 1.
        ShopItemDialog.Show(ShopItemDialogParams.Create().SetGoodsID(curShopInfo.goods_id)
        .SetMaxNum(curShopInfo.max_count)
        .SetMinNum(1)
        .SetNum(1)
        .SetItemNum(1)
        .SetShowCurrencyList(new string[] { curShopInfo.which_currencys[0].currency_type })
        .SetEnableCurrencyList(new ShopItemCurrency[] { ShopItemCurrency.Create(curShopInfo.which_currencys[0].currency_type, curShopInfo.which_currencys[0].currency_value * curShopInfo.which_currencys[0].currency_discount / 100, null) })
        .SetExParams(Tuple<long, byte>.Create(curShopInfo.id, 0))
        .SetCloseParam(closeParams)
        .SetOnBuy((shopItemEvent) =>
        {
            // The shop id comes back from the Tuple passed to SetExParams, and the number is
            // whatever quantity the player chose in the dialog.
            Tuple<long, byte> exParams = shopItemEvent.exParams as Tuple<long, byte>;
            MallBuyshopReq mallBuyReq = new MallBuyshopReq();
            mallBuyReq.shopid = exParams.Item1;
            mallBuyReq.number = shopItemEvent.num;
            // curShopInfo is read when buy is pressed, not when the dialog opened, so the currency
            // number comes from whatever SetData stored last.
            mallBuyReq.currency_no = curShopInfo.which_currencys[0].no;

            Facade.Instance.SendNotification(MallCommand.NAME, mallBuyReq, "mall_buy_req");

        }));
    }
    /// <summary>
    ///设置商品数据，限购，物品ID
    /// </summary>
    /// <param name="shopInfo"></param>
    /// <param name="isCanBuy"></param>
    public void SetData(NetProtocol.MallShopInfo shopInfo, bool isCanBuy)
    {
        Config.Goodscfg shopItemConfig = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(shopInfo.goods_id);
        //物品配置不存在
        if (shopItemConfig == null)
        {
            // A missing goods config leaves the row exactly as it was, including the previous
            // curShopInfo and button state.
            return;
        }
        //是否开启
        btnBuy.isEnabled = isCanBuy;
        //限购数量
        txtLimitCount.text = shopInfo.person_rules.buycount.ToString();
        curShopInfo = shopInfo;
        // isCanBuy sets the button first. A positive remaining count keeps it on only if isCanBuy
        // was true, and zero or less forces it off, so the button is enabled only when both
        // conditions hold.
        if (shopInfo.person_rules.remaincount > 0)
        {
            // The remaining count is green when above zero and red otherwise.
            txtRestCount.text = "[00ff00]" + shopInfo.person_rules.remaincount.ToString();
            if (isCanBuy)
            {
                btnBuy.isEnabled = true;
            }
        }
        else
        {
            txtRestCount.text = "[ff0000]" + shopInfo.person_rules.remaincount.ToString();
            btnBuy.isEnabled = false;
        }
        // A fresh CommonItem is built on every call for goods_id, with this row's txtItemName
        // attached as its name label before UpdateCommonItemSlot takes it.
        CommonItem cItem = new CommonItem(shopInfo.goods_id);
        cItem.itemNameLabel = txtItemName;
        item.isLocalItemNameShow = true;
        cItem.isGradientItemName = true;
        cItem.isNeedTips = true;
        item.UpdateCommonItemSlot(cItem);
        //原价
        int value = shopInfo.which_currencys[0].currency_value;
        //折扣
        int off = shopInfo.which_currencys[0].currency_discount;
        //折扣价
        int disValue = GetDiscountValue(value, off);
        //显示原价
        CurrencyParam cParams = CurrencyParam.Create(shopInfo.which_currencys[0].currency_type, value);
        cParams.maskColor = ColorUtil.Create(170, 170, 167);
        oPrice.Init(cParams);
        // GetDiscountValue returns value times the discount percentage, so dividing by 100 gives
        // the price. Example: value 200 with off 75 gives 15000 / 100 = 150; integer division
        // drops any fraction.
        CurrencyParam cParam = CurrencyParam.Create(shopInfo.which_currencys[0].currency_type, disValue / 100);
        cParam.maskColor = ColorUtil.Create(254, 255, 194);
        dPrice.Init(cParam);

        // off is a percentage shown in tenths with the 折 suffix: 80 shows 8折, while 75 / 10 shows
        // 7折 because the remainder is dropped.
        dicountLabel.text = (off / 10) + "折";
        dicountIcon.gameObject.SetActive(true);
    }
    /// <summary>
    /// The result is in hundredths of a price unit; the caller divides by 100.
    /// </summary>
    private int GetDiscountValue(int value, int discount)
    {
        return value * discount;
    }
}
