/*
 * Requests the player's auction log each time the view is enabled, by sending protocol 41026 with
 * no body. The reply is delivered through UpdateData as an AuctionSelfLogResp. UpdateData hides
 * every pooled row, then reuses or clones one row per log entry and repositions the grid and
 * scroll view.
 */
using Config;
using Com.Game.Data;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Phoenix.Protocol.Client;

public class SellLogView : UIViewBase, IViewDataUpdate
{
    public UIGrid gridLogItemList;
    public UIScrollView scrollView;
    public GameObject itemTemplate;
    List<SellLogItem> logItemList = new List<SellLogItem>();

    void OnEnable()
    {
        ProtocolManager.instance.SendMessage(41026, null);
    }

    public bool UpdateData(params object[] args)
    {
        // The response is expected as the first argument.
        AuctionSelfLogResp resp = args[0] as AuctionSelfLogResp;
        foreach (var view in this.logItemList)
        {
            view.gameObject.SetActive(false);
        }

        SellLogItem view1 = null;
        for (var i = 0; i < resp.auction_self_logs.Length; i++)
        {
            var serverItem = resp.auction_self_logs[i];
            // The pool only grows. For example, with 5 pooled rows and 3 entries, rows 0 to 2 are
            // refilled and rows 3 and 4 stay hidden.
            if (this.logItemList.Count <= i)
            {
                // Clones are added under the template's parent, beside the template in the grid.
                GameObject item = NGUITools.AddChild(itemTemplate.gameObject.transform.parent.gameObject, itemTemplate);
                view1 = item.GetComponent<SellLogItem>();
                this.logItemList.Add(view1);
            }
            else
            {
                view1= this.logItemList[i];
            }
            view1.SetData(serverItem);
            view1.gameObject.SetActive(true);
        }
        this.gridLogItemList.Reposition();
        this.scrollView.ResetPosition();
        return true;
    }
}
