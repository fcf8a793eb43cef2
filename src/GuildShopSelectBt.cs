/*
 * Represents one shop tab: it stores its zero-based index, labels itself from tabStr and forwards
 * clicks to the shop, which maps the index to a shop level.
 */
using UnityEngine;

public class GuildShopSelectBt : MonoBehaviour
{
    public int mTable;

    GuildShop mGuildShop;

    string[] tabStr = new string[] { "一级商店", "二级商店", "三级商店", "四级商店", "五级商店", "六级商店", "七级商店", "八级商店" };

    public void setInfo(int tab, GuildShop gs)
    {
        mTable = tab;

        GetComponent<UIButton>().SetButtonLabel(tabStr[tab]);

        mGuildShop = gs;
    }

    void OnClick()
    {
        if(mGuildShop != null)
        {
            mGuildShop.ClickBt(this);
        }
    }
}
