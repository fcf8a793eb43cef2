/*
 * Describes how one item is displayed: the item itself, its name and count labels, where and
 * whether tips appear, and border and name flags. The id constructor builds a fresh InvGameItem,
 * passing 0 as the middle argument and a count that defaults to -1.
 */
using UnityEngine;

public class CommonItem
{
    public InvGameItem item;
    public UILabel itemNameLabel;
    public GameObject showTipsPlace;
    public UILabel itemNumLabel;
    public bool isGradientItemName = false;
    public Vector3 tipsPos = Vector3.zero;
    public bool isNeedTips = true;
    public string specialShow = string.Empty;
    public bool hasBorder = true;
    public bool isShowItemName = true;

    public CommonItem()
    { }

    public CommonItem(long itemID, short num = -1)
    {
        item = new InvGameItem(itemID, 0, num);
    }

    public CommonItem(InvGameItem showitem, Vector3 showtipspos, bool showtips, UILabel namelabel)
    {
        item = showitem;
        tipsPos = showtipspos;
        isNeedTips = showtips;
        itemNameLabel = namelabel;
    }
}
