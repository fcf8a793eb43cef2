using System;
using System.Collections.Generic;

/// <summary>
/// What the buy dialog shows and does, built by chained setters: the goods, the count and its
/// bounds, the currencies shown and those that can pay (with their price), the caller's own
/// parameter and what happens on buy.
/// </summary>
public class ShopItemDialogParams
{
    public long GoodsID;
    public int Num = 1;
    public int MinNum = 1;
    public int MaxNum = 99;
    public int ItemNum = 1;
    /// <summary>
    /// At most this many may be bought; below 0 there is no limit.
    /// </summary>
    public int LimitNum = -1;
    public List<string> ShowCurrencyList = new List<string>();
    public List<ShopItemCurrency> EnableCurrencyList = new List<ShopItemCurrency>();
    public object ExParams;
    public CloseParam CloseParam;
    public Action<ShopItemBuyEvent> OnBuy;
    public Action<ShopItemCancelEvent> OnCancel;

    public static ShopItemDialogParams Create()
    {
        return new ShopItemDialogParams();
    }

    public ShopItemDialogParams SetGoodsID(long goodsID)
    {
        GoodsID = goodsID;
        return this;
    }

    public ShopItemDialogParams SetNum(int num)
    {
        Num = num;
        return this;
    }

    public ShopItemDialogParams SetMinNum(int minNum)
    {
        MinNum = minNum;
        return this;
    }

    public ShopItemDialogParams SetMaxNum(int maxNum)
    {
        MaxNum = maxNum;
        return this;
    }

    public ShopItemDialogParams SetItemNum(int itemNum)
    {
        ItemNum = itemNum;
        return this;
    }

    public ShopItemDialogParams SetShowCurrencyList(params string[] currencyTypes)
    {
        ShowCurrencyList = new List<string>(currencyTypes);
        return this;
    }

    public ShopItemDialogParams SetShowCurrencyList(List<string> currencyTypes)
    {
        ShowCurrencyList = new List<string>(currencyTypes);
        return this;
    }

    public ShopItemDialogParams SetEnableCurrencyList(params ShopItemCurrency[] currencies)
    {
        EnableCurrencyList = new List<ShopItemCurrency>(currencies);
        return this;
    }

    public ShopItemDialogParams SetEnableCurrencyList(List<ShopItemCurrency> currencies)
    {
        EnableCurrencyList = new List<ShopItemCurrency>(currencies);
        return this;
    }

    public ShopItemDialogParams SetExParams(object exParams)
    {
        ExParams = exParams;
        return this;
    }

    public ShopItemDialogParams SetCloseParam(CloseParam closeParam)
    {
        CloseParam = closeParam;
        return this;
    }

    public ShopItemDialogParams SetOnBuy(Action<ShopItemBuyEvent> onBuy)
    {
        OnBuy = onBuy;
        return this;
    }
}

/// <summary>
/// A currency that can pay in the buy dialog: its type, its price per Rate items and the caller's
/// data for it (handed back on buy).
/// </summary>
public class ShopItemCurrency
{
    public string CurrencyType;
    public int CurrencyValue;
    public object Data;
    public int Rate = 1;

    public static ShopItemCurrency Create(string currencyType, int currencyValue, object data = null, int rate = 1)
    {
        ShopItemCurrency currency = new ShopItemCurrency();
        currency.CurrencyType = currencyType;
        currency.CurrencyValue = currencyValue;
        currency.Data = data;
        currency.Rate = rate;
        return currency;
    }
}

/// <summary>
/// What the buy dialog hands to OnBuy: the dialog, the goods, the count, the caller's parameter and
/// the chosen currency's data.
/// </summary>
public class ShopItemBuyEvent
{
    public Panel panel;
    public long goodsID;
    public int num;
    public object exParams;
    public object optionData;
}

public class ShopItemCancelEvent
{
    public Panel panel;
    public long goodsID;
    public int num;
    public object exParams;
}
