/*
 * Lists equipment the player can buy back. On enable it listens for protocol 13303 and asks
 * ItemManager for the buy-back info. When a reply arrives with status 0, every existing row is
 * hidden and one row per returned entry is shown, either created from the hidden template nItem or
 * reused from nRepList. Rows are never destroyed, so the pool only grows to the longest list seen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class InsurBuyBack : UIViewBase
{
    public GameObject nItem;
    public UIScrollView nScRollView;

    private GetPlayerRepurchaseEquipInfoResp bbResp;//保存查询回来的信息
    /// <summary>
    /// Rows in display order; index i shows entry i of the latest reply.
    /// </summary>
    private List<InsurBuyBackItem> nRepList = new List<InsurBuyBackItem>();

    void Start()
    {
        nItem.SetActive(false);
    }

    void OnEnable()
    {
        //注册回调
        ProtocolManager.instance.AddProtocolListener(13303, BuyBackInfo);
        ManagerTemplate<ItemManager>.instance.BuyBackInfo();
    }

    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(13303, BuyBackInfo);

    }

    private void BuyBackInfo(params object[] args)
    {
        // args[0] is the status and args[1] the response; any status other than 0 leaves the rows
        // as they were.
        if ((int)args[0] == 0)
        {
            GetPlayerRepurchaseEquipInfoResp resp = (args[1] as GetPlayerRepurchaseEquipInfoResp);
            if (resp != null)
            {
                this.bbResp = resp;
                RectAllItem();
                ShowPanel();
            }
            // The scroll view is reset even when the response is not of the expected type.
            nScRollView.ResetPosition();
        }
    }

    private void ShowPanel()
    {
        for (int i = 0; i < bbResp.player_repurchase_equip_info.Length; i++)
        {
            //添加一个新界面
            GameObject go = null;
            InsurBuyBackItem wbItem = null;
            // New rows are created only for indexes beyond the existing ones; earlier rows are
            // reused and re-enabled.
            if (i >= nRepList.Count)
            {
                //实例化
                Vector3 pos = nItem.transform.localPosition;
                // Rows are stacked 120 units apart below the template: row 0 sits at the
                // template's position and row 2 is 240 units lower.
                pos.y = pos.y - 120 * i;
                go = (GameObject)UnityEngine.Object.Instantiate(nItem);
                wbItem = go.GetComponent<InsurBuyBackItem>();
                go.transform.parent = nItem.transform.parent;
                go.transform.localScale = nItem.transform.localScale;
                go.transform.localPosition = pos;
                nRepList.Add(wbItem);
            }
            else
            {
                go = nRepList[i].gameObject;
                wbItem = nRepList[i];
            }
            go.SetActive(true);
            wbItem.SetInfo(bbResp.player_repurchase_equip_info[i]);                
        }
    }

    private void RectAllItem()
    {
        //隐藏所有回收条目
        foreach (InsurBuyBackItem info in nRepList)
        {
            info.gameObject.SetActive(false);
        }
    }
}
