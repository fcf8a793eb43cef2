/*
 * Hosts the configurable shops: one tab button per entry of the shop config table, plus one
 * ShopComInfoView showing the selected shop. _FunPanel receives a string of shop ids, and
 * AllShopDictDo turns it into shopRespList from MallManager.allShopData. Refresh then shows only
 * the tabs whose shop is listed there with goods, and picks the tab to open. UpdateContent
 * rebuilds the list and redraws the selected shop without resetting its page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NetProtocol;
public class ShopComPanel : Panel
{
    public GameObject btnTmplet;
    public UIGrid btnGrid;
    public ShopComInfoView nShopView;

    private GameObject currentObj;
    private string nFunS;

    private List<UIButton> btnList = new List<UIButton>();
    List<int> btnshopid = new List<int>();
    /// <summary>
    /// Maps a visible tab's index in btnList to its shop's index in shopRespList, rebuilt by each
    /// Refresh.
    /// </summary>
    Dictionary<int, int> allIndexDic = new Dictionary<int, int>();
    List<NewShopInfo> shopRespList = new List<NewShopInfo>();//从服务器取到的商店信息

    private Config.DataNewShopTbl _allshopcfg;

    private bool isFirst = true;

    /// <summary>
    /// Holds a shop id parsed by AllShopDictDo, which Refresh matches against btnshopid.
    /// </summary>
    private int OpenIndex = -1;

    /// <summary>
    /// 第一次初始化界面
    /// </summary>
    protected override void _FirstInit()
    {
        // Tabs follow the config table order, so btnList, btnshopid and the config data share
        // indices.
        _allshopcfg = MallManager.instance.mDataNewShopTbl;
        if (_allshopcfg != null && _allshopcfg.data.Count > 0)
        {
            for (int i = 0; i < _allshopcfg.data.Count; i++)
            {
                GameObject go = NGUITools.AddChild(btnGrid.gameObject, btnTmplet);
                go.GetComponent<UIButton>().SetButtonLabel(_allshopcfg.data[i].name, true);
                btnList.Add(go.GetComponent<UIButton>());
                btnshopid.Add(_allshopcfg.data[i].id);

                Pool.GetComponent<UIEventListener>(go).onClick = RefreshContent;
            }
        }
        btnTmplet.SetActive(false);
        Hide();
        btnGrid.Reposition();
        isFirst = false;

        // Binds the red point to the eighth tab, so the config table needs at least eight entries.
        RedPointManager.instance.bindView("MB_ShenMiShop", btnList[7].hint);
        UpdateShineForShop();
    }

    private void RefreshContent(GameObject go)
    {
        var index = btnList.FindIndex((e) => e.gameObject == go);
        if (index != -1)
        {
            currentObj = go;
            // Buttons not mapped in the last Refresh leave the view unchanged; the shop is found by
            // its id, as UpdateContent may have rebuilt shopRespList since.
            int respIndex = allIndexDic.ContainsKey(index) ? shopRespList.FindIndex((e) => e.shop_id == btnshopid[index]) : -1;
            if (respIndex != -1)
            {
                nShopView.SetInfo(shopRespList[respIndex]);
            }
        }
    }

    /// <summary>
    /// Works like RefreshContent but looks the shop up by id alone and passes isDys on, so true
    /// keeps the view's current page.
    /// </summary>
    void KeepCurrentPage(GameObject go, bool isDys)
    {
        var index = btnList.FindIndex((e) => e.gameObject == go);
        if (index != -1)
        { 
            currentObj = go;
            int respIndex = shopRespList.FindIndex((e) => e.shop_id == btnshopid[index]);
            if (respIndex != -1)
            {
                nShopView.SetInfo(shopRespList[respIndex], isDys);
            }
        }
    }

    /// <summary>
    /// Reparses the last function string so shopRespList holds current MallManager data, then
    /// redraws the selected tab. Nothing happens before a tab has been selected.
    /// </summary>
    public void UpdateContent()
    {
        if (currentObj != null)
        {
            AllShopDictDo(nFunS);
            KeepCurrentPage(currentObj, true);
        }
    }

    void OnEnable()
    {
        if (!isFirst)
        {
            Refresh();
            isFirst = false;
        }
    }

    private void Hide()
    {
        for (int i = 0; i < btnList.Count; i++)
        {
            btnList[i].gameObject.SetActive(false);
        }
    }

    private void Refresh()
    {
        // All tabs start hidden. A tab shows only if its shop is in shopRespList, has a config
        // entry and has goods.
        allIndexDic.Clear();
        Hide();
        if (btnList.Count > 0 && shopRespList.Count > 0)
        {
            for (int i = 0; i < shopRespList.Count; i++)
            {
                var shopInfo = MallManager.instance.GetAllShopInfoByID(shopRespList[i].shop_id);
                if (shopInfo != null)
                {
                    for (int j = 0; j < btnshopid.Count; j++)
                    {
                        if (btnshopid[j] == shopRespList[i].shop_id && shopRespList[i].shop_goods_info.Length > 0)
                        {
                            btnList[j].gameObject.SetActive(true);

                            allIndexDic[j] = i;
                        }
                    }
                }
            }

            // The start tab is the one whose id equals OpenIndex, else tab 0. If that tab is
            // hidden, the first key enumerated from allIndexDic is used instead. With ids [3,5,8],
            // listed shops 5 and 8 with goods, and OpenIndex 8, tab 2 is mapped and opens.
            int startIndex = btnshopid.FindIndex(e=>e == OpenIndex);

            if(startIndex == -1)
            {
                startIndex = 0;
            }
            if (!allIndexDic.ContainsKey(startIndex))
            {
                int keyIndex = 0;
                foreach(int key in allIndexDic.Keys)
                {
                    keyIndex = key;
                    break;
                }
                startIndex = keyIndex;
            }
            // The toggle is set by code so the chosen tab looks selected, then RefreshContent
            // loads its shop.
            btnList[startIndex].GetComponent<UIToggle>().value = true;
            currentObj = btnList[startIndex].gameObject;
            RefreshContent(btnList[startIndex].gameObject);
            btnGrid.Reposition();
        }
    }

    void UpdateShineForShop()
    {
        MallManager.instance.UpdateShineForShop();
    }

    public override void _FunPanel(string funType)
    {
        // nFunS is kept so UpdateContent can reparse it later.
        nFunS = funType;
        AllShopDictDo(funType);
        Refresh();
        UpdateShineForShop();
    }

    /// <summary>
    /// Accepts "open@id#id" or "id#id", where without '@' the first listed id is also the one to
    /// open. Ids missing from allShopData are skipped, and a part that is not an integer makes
    /// int.Parse throw. For example, "5@3#5" opens shop 5 with shops 3 and 5 listed.
    /// </summary>
    void AllShopDictDo(string fus)
    {
        shopRespList.Clear();
        string[] str = fus.Split('@');
        string[] shopIds;
        if (str.Length == 1)
        {
            shopIds = str[0].Split('#');
            OpenIndex = int.Parse(shopIds[0]);
        }
        else
        {
            OpenIndex = int.Parse(str[0]);
            shopIds = str[1].Split('#');
        }
        for (int i = 0; i < shopIds.Length; i++)
        {
            if (MallManager.instance.allShopData.ContainsKey(int.Parse(shopIds[i])))
            {
                shopRespList.Add(MallManager.instance.allShopData[int.Parse(shopIds[i])]);
            }
        }
    }

}
