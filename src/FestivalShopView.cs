/*
 * Lists the items of mall page 9 as FestivalShopItem rows under a grid. Enabling the view always
 * requests fresh page data and stops there. The rows are drawn when UpdateData runs: the first
 * time it builds one row per item, and later calls update existing rows in place by index. Each
 * row's buy button is allowed only while server time is inside the attached activity's
 * open-to-close window, or always when no activity data is attached.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using Config;
public class FestivalShopView : UIViewBase, IViewDataUpdate
{
    public UIGrid grid;
    public GameObject festivalPrefab;

    List<FestivalShopItem> shopItemListView = new List<FestivalShopItem>();


    void OnEnable()
    {
        UpdatePlane(true);
    }
    void UpdatePlane(bool isUpdate)
    {
       OperateActivityData data = (OperateActivityData)getDataEx();
  
       bool isBeginAct = false;
       // With activity data, buying is allowed from openTime up to but not including closeTime:
       // with openTime 100 and closeTime 200, times 100 to 199 allow it. Without data it is always
       // allowed.
       if (data != null)
       {
           int time = (int)ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
           if (time >= data.openTime && time < data.closeTime) {
               isBeginAct = true;
           }
       }
       else
       {
           isBeginAct = true;
       }

        // The template itself stays hidden, and each clone is activated as it is made.
        festivalPrefab.gameObject.SetActive(false);
        var _shopInfo = ManagerTemplate<MallManager>.instance.GetData(9);
        // isUpdate true, passed by OnEnable, always sends the page request and returns even if
        // cached data exists; a missing page does the same.
        if (_shopInfo == null || isUpdate)
        {

            Facade.Instance.SendNotification(MallCommand.NAME, 9, "mall_page_info_req");
            return;
        }
        else if (shopItemListView.Count == 0)
        {
            int num = _shopInfo.list.Length;
            for (int i = 0; i < num; i++)
            {
                GameObject shopItem = NGUITools.AddChild(grid.gameObject, festivalPrefab);
                shopItem.SetActive(true);
                FestivalShopItem shopItemCompt = shopItem.GetComponent<FestivalShopItem>();
                shopItemListView.Add(shopItemCompt);


                shopItemCompt.SetData(_shopInfo.list[i], isBeginAct);
            }
            grid.Reposition();
        }
        else
        {
            int num = _shopInfo.list.Length;
            for (int i = 0; i < num; i++)
            {
                // Rows are matched to items by index. Items beyond the existing row count get no
                // row, and surplus rows keep their old data.
                if (shopItemListView.Count > i && shopItemListView[i] != null)
                {
                    shopItemListView[i].SetData(_shopInfo.list[i], isBeginAct);
                }
            }
        }   

    }

    public bool UpdateData(params object[] args)
    {
        // Passes false so the cached page is drawn instead of requesting it again; the result is
        // always true.
        UpdatePlane(false);
        return true;
    }
}
