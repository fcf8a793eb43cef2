/*
 * Holds the slot, labels and exchange button for one LuckyExchange entry, plus its data and tips
 * anchor.
 */
using UnityEngine;

public class ExchangeItem : MonoBehaviour
{
    public CommonItemSlot icon;
    public UILabel itemName;
    public UILabel costPoints;
    public UIButton exchangeBtn;

    private Config.LuckyExchange _data;
    private GameObject _tipsPlace;
}
