/*
 * Wraps one fashion config entry. The constructor keeps the entry and then hands each of its ten
 * lists to a matching private parse step, in a fixed order. The lists cover timed and permanent
 * activation conditions, plus condition costs and purchase costs, each split into goods and
 * currency. The entry is read back through fashionData, which FashionMediator uses to sort its
 * parser lists by config id.
 */
using Config;
using System.Collections.Generic;
using UnityEngine;

public class FashionDataParser
{
    Config.FashionData _fashionData;
    /// <summary>
    /// sourceData must not be null, because its list fields are read right away.
    /// </summary>
    public FashionDataParser(Config.FashionData sourceData)
    {
        _fashionData = sourceData;

        ParseTimeActiveConds(_fashionData.timeCond);
        ParseForeverActiveConds(_fashionData.foreverCond);

        ParseTimeCondGoodsCost(_fashionData.timeCondGoodsCost);
        ParseTimeCondCurrencyCost(_fashionData.timeCondCurrencyCost);
        ParseForeverCondGoodsCost(_fashionData.foreverCondGoodsCost);
        ParseForeverCondCurrencyCost(_fashionData.foreverCondCurrencyCost);

        ParseTimeBuyGoodsCost(_fashionData.timeBuyGoodsCost);
        ParseTimeBuyCurrencyCost(_fashionData.timeBuyCurrencyCost);
        ParseForeverBuyGoodsCost(_fashionData.foreverBuyGoodsCost);
        ParseForeverBuyCurrencyCost(_fashionData.foreverBuyCurrencyCost);
    }

    /// <summary>
    /// Returns the entry given to the constructor; SortById2 compares its id.
    /// </summary>
    public Config.FashionData fashionData
    {
        get { return _fashionData; }
    }

    private void ParseTimeActiveConds(List<Config.FashionActiveConds> timeCond)
    {
    }

    private void ParseForeverActiveConds(List<Config.FashionActiveConds> foreverCond)
    {
    }

    private void ParseTimeCondGoodsCost(List<Config.FashionTimeGoodsCost> timeCondGoodsCost)
    {
    }

    private void ParseTimeCondCurrencyCost(List<Config.FashionTimeCurrencyCost> timeCondCurrencyCost)
    {
    }

    private void ParseForeverCondGoodsCost(List<Config.FashionGoodsCost> foreverCondGoodsCost)
    {
    }

    private void ParseForeverCondCurrencyCost(List<Config.FashionCurrencyCost> foreverCondCurrencyCost)
    {
    }

    private void ParseTimeBuyGoodsCost(List<Config.FashionTimeGoodsCost> timeBuyGoodsCost)
    {
    }

    private void ParseTimeBuyCurrencyCost(List<Config.FashionTimeCurrencyCost> timeBuyCurrencyCost)
    {
    }

    private void ParseForeverBuyGoodsCost(List<Config.FashionGoodsCost> foreverBuyGoodsCost)
    {
    }

    private void ParseForeverBuyCurrencyCost(List<Config.FashionCurrencyCost> foreverBuyCurrencyCost)
    {
    }
}
