/*
 * Turns a currency id and an amount into the icon and number shown by a CurrencyOption widget.
 * CurrencyParam is built only through its Create overloads, all of which end in the string form.
 * CurrencyOption.Init copies the type and value and maps the type to an icon index with
 * CurrencyUtil.P2V. Refresh then switches the icons and writes the formatted amount, shortening
 * values from 10000 upward.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 货币参数换算UI表示
/// </summary>
public class CurrencyParam
{
    private int goodsID;
    public string currencyType;
    public int value;

    // 以下为可选参数
    public UILabel valueLabel = null;
    /// <summary>
    /// When false, the amount gets a red colour tag in front.
    /// </summary>
    public bool isInvalid = true;
    public bool isNumShort = true;
    public Color maskColor = Color.yellow;
    public bool useMaskColor = true;

    private CurrencyParam() { /*不允许通过构造初始化，通过Create构造*/ }

    public static CurrencyParam Create(Tuple<string, int> currency)
    {
        return Create(currency.Item1, currency.Item2);
    }

    public static CurrencyParam Create(Tuple<int, int> currency)
    {
        return Create(currency.Item1, currency.Item2);
    }

    /// <summary>
    /// Ids rejected by CurrencyUtil.isValidG are used as they are, in string form; accepted ids are
    /// first mapped through CurrencyUtil.G2P.
    /// </summary>
    public static CurrencyParam Create(int goodsID, int value)
    {
        if (!CurrencyUtil.isValidG(goodsID))
        {
            return Create(goodsID.ToString(), value);
        }
        else
        {
            return Create(CurrencyUtil.G2P(goodsID), value);
        }
    }

    public static CurrencyParam Create(string currencyType, int value)
    {
        CurrencyParam cp = new CurrencyParam();
        cp.currencyType = currencyType;
        cp.value = value;
        return cp;
    }
}

/// <summary>
/// 通用货币选项
/// </summary>
public class CurrencyOption : UIViewBase
{
    public List<UISprite> iconList;

    public UILabel value;

    /// <summary>
    /// 物品ID
    /// </summary>
    public string currencyType;
    /// <summary>
    /// 数额
    /// </summary>
    public int currencyValue;
    /// <summary>
    /// 图标索引
    /// </summary>
    public int currencyIndex;

    /// <summary>
    /// -1 differs from every index, so the first Refresh always runs the icon loop; later calls
    /// skip that loop while the index stays the same.
    /// </summary>
    private int lastCurrencyIndex = -1;

    public void Init(CurrencyParam currencyParam)
    {
        if (currencyParam == null)
        {
            return;
        }

        currencyType = currencyParam.currencyType;
        currencyIndex = CurrencyUtil.P2V(currencyParam.currencyType);
        currencyValue = currencyParam.value;
        Refresh(currencyParam);
    }

	private void Refresh(CurrencyParam currencyParam)
    {
        bool isInvalid = currencyParam.isInvalid;
        bool isNumShort = currencyParam.isNumShort;
        Color maskColor = currencyParam.maskColor;

        //该参数视情况而定
        UILabel lbl;

        // With an external valueLabel, the amount is written there and this widget's own label is
        // blanked.
        if (currencyParam.valueLabel != null)
        {
            lbl = currencyParam.valueLabel;
            value.text = string.Empty; // 当设置valueLabel时，将清空该label，保证特殊情景下不显示
        }
        else
        {
            lbl = value;
        }

        int iconListCount = iconList.Count;
        // A missing sprite at the index falls back to index 0; an index past the end of the list
        // is kept, and then no listed icon is shown.
        if (currencyIndex < iconListCount && iconList[currencyIndex] == null)
        {
            currencyIndex = 0;
        }

        if (lastCurrencyIndex != currencyIndex)
        {
            lastCurrencyIndex = currencyIndex;
            for (int index = 0; index < iconListCount; index++)
            {
                UISprite list = iconList[index];
                if (list == null)
                {
                    continue;
                }
                list.gameObject.SetActive(index == currencyIndex);
            }
        }

        
        // Index 0 also activates the sprite at position 17 and sets its icon from currencyType, so
        // iconList must then hold at least 18 entries.
        if (currencyIndex == 0) // 约定：元宝为0
        {
            UISprite yuanbao = iconList[17];
            yuanbao.gameObject.SetActive(true);
            
            //在这里调用设置货币图标
            ManagerTemplate<AniResManager>.instance.SetItemIcon(yuanbao,currencyParam.currencyType); 
        }
        

        

        // A negative amount blanks the label and skips the colour.
        if (currencyValue < 0)
        {
            lbl.text = string.Empty;
            return;
        }

        string content = GetNum(currencyValue);
        if (!isInvalid)
        {
            content = "[ff0000]" + content;
        }
        lbl.text = content;
        if (currencyParam.useMaskColor)
        {
            lbl.color = maskColor;
        }
    }

    /// <summary>
    /// Values from 10000 up are shown in units of 万 with one truncated decimal: 123456 gives 12 and
    /// 3456, shown as "12.3万", while 9999 stays "9999".
    /// </summary>
    private string GetNum(int value)
    {
        if (value >= 10000)
        {
            int iWan = value / 10000;
            int qian = value - iWan * 10000;
            return iWan + "." + qian / 1000 + "万";
        }
        return value.ToString();
    }

}
