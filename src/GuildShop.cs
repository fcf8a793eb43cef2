/*
 * Runs the guild shop page: five level tabs and a 3×3 grid of item buttons, all cloned from hidden
 * templates, plus donation-based buying. Enabling the page rebuilds the tabs and selects the tab
 * for the guild's current level. A tab click calls createYeShop, which shows the lock notice,
 * clamps the page number and fills the grid from GuildManager's item list for that level.
 * GuildShopBt and GuildShopSelectBt call back into ClickBuyBt and ClickBt. Buying opens
 * ShopItemDialog, sends GUILD_SHOP_BUY and refreshes the donation label on a timer.
 */
using UnityEngine;
using System.Collections;
using Config;
using System.Collections.Generic;
using PrireLin.Net;
using NetProtocol;
using PrireLin.Managers;

public class GuildShop : MonoBehaviour
{

    public GameObject nTempBt;
    public GuildShopBt nTempShopBt;
    public UILabel nMyMoney;
    public UILabel nCurYe;
    public UILabel nLeveDec;

    public ChangeTog nChangeTog;

    List<GuildShopSelectBt> mSelectBtList = new List<GuildShopSelectBt>();
    List<GuildShopBt> mShopBtList = new List<GuildShopBt>();

    int mCurYeNum = 1;

    int mCurLevel = 1;

    public void ClickBuyBt(GuildShopItem gsi)
    {
        // Buying needs enough donation for at least one item. The dialog's maximum is the number
        // of whole items affordable, e.g. 250 donation at 60 each allows 4.
        if (PlayerManager.me.donate >= gsi.donate)
        {
            ShopItemDialogParams dialogParams = ShopItemDialogParams.Create();
            ShopItemDialog.Show(
                dialogParams
                .SetGoodsID(gsi.item.id)
                .SetNum(1)
                .SetMinNum(1)
                .SetMaxNum(PlayerManager.me.donate / gsi.donate)
                .SetShowCurrencyList("donate")
                .SetEnableCurrencyList(ShopItemCurrency.Create("donate", gsi.donate)) //钱够 才能显示购买窗口 所以不判断是否够用了
                .SetOnBuy(shopItemEvent =>
                {
                    // A full backpack for the chosen quantity stops the request and shows a tip.
                    if (ManagerTemplate<ItemManager>.instance.isBackpackFullEx(shopItemEvent.num))
                    {
                        TipsManager.ShowTip(201);
                    }
                    else
                    {
                        GuildShopBuyReq req = new GuildShopBuyReq();
                        req.id = gsi.id;
                        req.num = (short)shopItemEvent.num;
                        ProtocolManager.instance.SendMessage((int)ProtocalDefine.CS.GUILD_SHOP_BUY, req);
                        StartCoroutine(playTime());
                    }
                }));
        }
        else
        {
            TipsManager.ShowTip(2321, new string[] { "帮贡" });
        }
    }

    IEnumerator playTime()
    {
        // Re-reads the donation balance after 1 second and again after 3 seconds in total.
        yield return new WaitForSeconds(1);
        UpdateMoney();
        yield return new WaitForSeconds(2);
        UpdateMoney();
    }

    public void ClickBt(GuildShopSelectBt gssb)
    {
        StartCoroutine(PlayFun(gssb));

        // Tabs are numbered from 0 while shop levels start at 1, so tab 0 shows level 1. The page
        // resets to 1.
        createYeShop(gssb.mTable + 1);
    }

    IEnumerator PlayFun(GuildShopSelectBt gsb)
    {
        // Waits three frames before turning the tab's toggle on.
        yield return 0;
        yield return 0;
        yield return 0;
        gsb.gameObject.GetComponent<UIToggle>().value = true;
    }

    public void UpShop()
    {
        if (mCurYeNum > 1)
        {
            mCurYeNum--;
        }
        else
        {
            return;
        }
        createYeShop(mCurLevel, mCurYeNum);
    }

    public void DownShop()
    {
        // Has no upper bound here, because createYeShop clamps the page to the last one.
        mCurYeNum++;
        createYeShop(mCurLevel, mCurYeNum);
    }

    void OnEnable()
    {
        init();
    }

    string[] mDecList = new string[] { "零", "一", "二", "三", "四", "五", "六", "七" };
    void createYeShop(int level, int ye = 1)
    {
        // A level above the guild's still lists its items but shows the lock notice for that
        // level.
        if (level > GuildManager.instance.guildInfo.level)
        {
            nLeveDec.gameObject.SetActive(true);
            nLeveDec.text = mDecList[level] + "级帮会开放";
        }
        else
        {
            nLeveDec.gameObject.SetActive(false);
        }
        mCurLevel = level;
        List<GuildShopItem> list = GuildManager.instance.GetShopItemList(level);
        // Nine items fit on a page, so 10 items give 2 pages. An empty list still gives 1 page,
        // because -1 / 9 is 0 in integer division.
        int maxYe = (list.Count - 1) / 9 + 1;
        if (maxYe < ye)
        {
            mCurYeNum = maxYe;
        }
        else if (ye < 1)
        {
            mCurYeNum = 1;
        }
        else
        {
            mCurYeNum = ye;
        }
        int len = 0;
        nCurYe.text = mCurYeNum.ToString() + "/" + maxYe.ToString();

        for (int i = 0; i < mShopBtList.Count; i++)
        {
            mShopBtList[i].gameObject.SetActive(false);
        }

        for (int i = (mCurYeNum - 1) * 9; i < list.Count && i < mCurYeNum * 9; i++)
        {
            GameObject go = null;
            GuildShopBt gsb = null;
            // Grid buttons are cloned only when the pool runs short and are reused afterwards.
            // Slot n sits at column n % 3 and row n / 3, so slot 4 is offset 318 right and 140
            // down from the template.
            if (mShopBtList.Count <= len)
            {
                Vector3 position = nTempShopBt.gameObject.transform.localPosition;

                int x = len % 3;
                int y = len / 3;

                position.x = position.x + x * 318;
                position.y = position.y - y * 140;
                go = (GameObject)Instantiate(nTempShopBt.gameObject);
                go.transform.parent = nTempShopBt.gameObject.transform.parent;
                go.transform.localPosition = position;
                go.transform.localScale = nTempShopBt.gameObject.transform.localScale;
                gsb = go.GetComponent<GuildShopBt>();
                mShopBtList.Add(gsb);
            }
            else
            {
                go = mShopBtList[len].gameObject;
                gsb = mShopBtList[len];
            }
            go.SetActive(true);
            gsb.SetInfo(list[i], this);
            len++;
        }
    }

    void UpdateMoney()
    {
        nMyMoney.text = PlayerManager.me.donate.ToString();
    }

    public void init()
    {

        UpdateMoney();

        nTempBt.gameObject.SetActive(false);
        nTempShopBt.gameObject.SetActive(false);
        // Tab buttons are cloned once from the template at 160-unit spacing and re-labelled on
        // every enable.
        for (int i = 0; i < 5; i++)
        {
            GameObject go = null;
            GuildShopSelectBt gssb = null;
            if (mSelectBtList.Count <= i)
            {
                Vector3 position = nTempBt.gameObject.transform.localPosition;

                position.x = position.x + i * 160;
                go = (GameObject)Instantiate(nTempBt.gameObject);
                go.transform.parent = nTempBt.gameObject.transform.parent;
                go.transform.localPosition = position;
                go.transform.localScale = nTempBt.gameObject.transform.localScale;
                gssb = go.GetComponent<GuildShopSelectBt>();
                mSelectBtList.Add(gssb);
            }
            else
            {
                go = mSelectBtList[i].gameObject;
                gssb = mSelectBtList[i];
            }
            go.SetActive(true);
            gssb.setInfo(i, this);
        }

        // Selects the tab matching the guild level, e.g. level 3 opens the third tab. A level of
        // 0, or one above the tab count, falls back to the first tab.
        if (GuildManager.instance.guildInfo.level > 0 && mSelectBtList.Count >= GuildManager.instance.guildInfo.level)
        {
            ClickBt(mSelectBtList[GuildManager.instance.guildInfo.level - 1]);
        }
        else
        {
            ClickBt(mSelectBtList[0]);
        }
    }

}
