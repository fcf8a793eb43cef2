/*
 * Builds a scrolling list of single-recharge reward rows from the state cached in
 * NewActivityManager, and rebuilds it when message 20030 arrives while the view is enabled.
 * OnEnable reads the cached response and config 2, fills the description and time labels, and
 * calls SetInfo. The listener callback swaps in the new response and calls SetInfo again. SetInfo
 * pairs each filtered entry, ordered by id, with its reward config and passes both to a
 * SingleRewardItem row, reusing rows by index and cloning the hidden template for new ones.
 */
using UnityEngine;
using NetProtocol;
using Config;
using System;
using System.Collections.Generic;
using PrireLin.Managers;

/// <summary>
/// 限时充值
/// </summary>
public class SingleRechargeView : UIViewBase
{
    public GameObject nItem;
    public UIButton nGotoBt;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UIScrollView nScroll;

    /// <summary>
    /// Kept across enables and reloaded only when the cached response has entries.
    /// </summary>
    NewRechargeConsumeActivityConfig cfg;
    SingleChargeActivityInfoResp Resp;

    /// <summary>
    /// Rows indexed the same way as the sorted list; created on demand and later only hidden, never
    /// removed.
    /// </summary>
    List<SingleRewardItem> nItemList = new List<SingleRewardItem>();

    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoRechargePanel;
        // The template row stays hidden; only its clones are shown.
        nItem.SetActive(false);
    }

    /// <summary>
    /// 前往充值界面
    /// </summary>
    /// <param name="go"></param>
    private void GotoRechargePanel(GameObject go)
    {
        CloseParam cp = new CloseParam();
        cp.name = "UI/Prefab/LastActivity/LastActivityComPanel";
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Recharge/RechargePanel", true, string.Empty, 0, cp,100);
    }

    void OnEnable()
    {
        // Registered here and removed in OnDisable, so updates reach the view only while it is
        // active.
        ProtocolManager.instance.AddProtocolListener(20030, OnGetSingleRechargeResp);
        Resp = ManagerTemplate<NewActivityManager>.instance.nSingleChargeResp;
        if (Resp != null && Resp.continue_recharge_info.Length > 0)
        {
            cfg = ManagerTemplate<NewActivityManager>.instance.NewGetRechargeConsumeActConfig(2);
        }
        // Without both config and response, the labels and rows from the last fill stay as they
        // were.
        if (cfg != null && Resp != null )
        {
            nActDestxt.text = cfg.desc;
            nActTimetxt.text = "活动时间:[00ff00]" + cfg.timeDes + "[-]";
            SetInfo();
        }

        nScroll.ResetPosition();
    }

    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(20030, OnGetSingleRechargeResp);
    }
    private void OnGetSingleRechargeResp(params object[] args)
    {
        // A payload of another type becomes null and leaves the rows unchanged; the labels are not
        // refreshed on this path.
        Resp = args[1] as NetProtocol.SingleChargeActivityInfoResp;
        if (Resp != null)
        {
            SetInfo();
        }
    }

    public void SetInfo()
    {
        // Rows beyond the filtered list are hidden; an empty filtered list then returns early.
        List<ActInfo> tmplist = SortTheResp(Resp);
        for (int j = tmplist.Count; j < nItemList.Count; j++)
        {
            nItemList[j].gameObject.SetActive(false);
        }
        if (tmplist.Count <= 0)
            return;
    

        for (int i = 0; i < tmplist.Count; i++)
        {
            RechargeConsumeActivityRewardData redata = ManagerTemplate<NewActivityManager>.instance.GetRechargeConsumeActivityRewardConfig(tmplist[i].id);
            if (redata != null)
            {
                GameObject temp = null;
                SingleRewardItem dTemp = null;
                if (i >= nItemList.Count)
                {
                    Vector3 v3 = nItem.transform.localPosition;
                    // New rows stack downward 158 units apart from the template; row 2 sits 316
                    // below it.
                    v3.y = v3.y - 158 * i;

                    temp = (GameObject)Instantiate(nItem);
                    dTemp = temp.GetComponent<SingleRewardItem>();
                    temp.transform.parent = nItem.transform.parent;
                    temp.transform.localScale = nItem.transform.localScale;
                    temp.transform.localPosition = v3;

                    nItemList.Add(dTemp);
                }
                else
                {
                    temp = nItemList[i].gameObject;
                    dTemp = nItemList[i];
                }

                temp.SetActive(true);

                // Rows here receive only the config and the entry, with no shared done flag.
                dTemp.SetInfo(redata, tmplist[i]);
            }
        }
    }

    List<ActInfo> SortTheResp(SingleChargeActivityInfoResp resp)
    {
        // Entries with a_state 1 are dropped and never shown.
        List<ActInfo> _list = new List<ActInfo>();
        for (int i = 0; i < resp.continue_recharge_info.Length; i++)
        {
            if (resp.continue_recharge_info[i].a_state != 1)
            {
                _list.Add(resp.continue_recharge_info[i]);
            }
        }

        int rewardcount = _list.Count;
        _list.Sort(
            delegate(ActInfo sp1, ActInfo sp2)
            {
                // Sorting by the kept count minus the id, highest first, gives ascending id order.
                // With three entries, ids 3, 1 and 2 score 0, 2 and 1, so they sort to 1, 2, 3.
                int is1id = rewardcount - sp1.id;
                int is2id = rewardcount - sp2.id;

                if (is1id > is2id)
                {
                    return -1;
                }
                else if (is1id < is2id)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            );
        return _list;
    }
}
