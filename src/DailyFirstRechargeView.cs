/*
 * Builds a scrolling list of daily-recharge reward rows from the activity state cached in
 * NewActivityManager, and rebuilds it whenever message 20031 arrives while the view is enabled.
 * OnEnable reads the cached response and config 1, fills the description and time labels, and
 * calls SetInfo. The listener callback replaces the response and calls SetInfo again. SetInfo
 * takes the filtered, ordered list from SortTheResp and pairs each entry with its reward config.
 * It hands both to a DailyFirstRewardItem row, reusing rows by index and cloning the hidden
 * template row for new ones.
 */
using UnityEngine;
using Config;
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;

/// <summary>
/// 每日充值界面
/// </summary>
public class DailyFirstRechargeView : UIViewBase {

    public GameObject nItem;
    public UIButton nGotoBt;
    public UILabel nActDestxt;
    public UILabel nActTimetxt;
    public UIScrollView nScroll;

    /// <summary>
    /// Kept across enables and reloaded only when the cached response has entries; otherwise the
    /// previous value stays.
    /// </summary>
    NewRechargeConsumeActivityConfig cfg;
    /// <summary>
    /// Latest activity state, taken from the manager cache on enable or from a 20031 message;
    /// SortTheResp reads its continue_recharge_info array.
    /// </summary>
    DayChargeActivityInfoResp Resp;
    /// <summary>
    /// Row components indexed the same way as the sorted list; rows are created on demand and are
    /// later only hidden, never removed.
    /// </summary>
    List<DailyFirstRewardItem> nItemList = new List<DailyFirstRewardItem>();

	// Use this for initialization
	void Start () {
        Pool.GetComponent<UIEventListener>(nGotoBt).onClick = GotoRechargePanel;
        // The template row stays hidden; only its clones are shown.
        nItem.SetActive(false);
        nScroll.ResetPosition();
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
        // The listener is added here and removed in OnDisable, so updates reach the view only
        // while it is active.
        ProtocolManager.instance.AddProtocolListener(20031, DailyRechargeActResp);
        Resp = ManagerTemplate<NewActivityManager>.instance.nDailyChargeResp;
        if(Resp!= null && Resp.continue_recharge_info.Length > 0)
        {
            cfg = ManagerTemplate<NewActivityManager>.instance.NewGetRechargeConsumeActConfig(1);
        }
        // Without both config and response, the labels and rows from the last fill stay as they
        // were.
        if (cfg != null && Resp != null)
        {
            nActDestxt.text = cfg.desc;
            nActTimetxt.text = "活动时间:[00ff00]" + cfg.timeDes + "[-]";
            SetInfo();
        }

        nScroll.ResetPosition();
    }

    void OnDisable()
    {
        ProtocolManager.instance. RemoveProtocolListener(20031,DailyRechargeActResp);
    }
    private void DailyRechargeActResp(params object[] args)
    {
        // The payload is the second argument. A payload of another type becomes null and leaves
        // the rows unchanged, and the labels are not refreshed on this path.
        Resp = args[1] as NetProtocol.DayChargeActivityInfoResp;
        if (Resp != null)
        {
            SetInfo();
        }
    }

    public void SetInfo()
    {
        List<ActInfo> tmplist = SortTheResp(Resp);
        // Rows past the new list length are hidden before the empty check, so a shorter or empty
        // list leaves no stale rows on screen.
        for (int j = tmplist.Count; j < nItemList.Count; j++)
        {
            nItemList[j].gameObject.SetActive(false);
        }
        if (tmplist.Count <= 0)
            return;
        // True when any remaining entry has p_state 1 or 2; every row receives it, and each row
        // then disables its recharge button.
        bool misHasDone = false;
        foreach(ActInfo temp in tmplist)
        {
            if(temp.p_state == 2 || temp.p_state == 1)
            {
                misHasDone = true;
                break;
            }
        }

        for (int i = 0;i<tmplist.Count;i++)
        {
            RechargeConsumeActivityRewardData redata = ManagerTemplate<NewActivityManager>.instance.GetRechargeConsumeActivityRewardConfig(tmplist[i].id);
            if (redata != null)
            {
                GameObject temp = null;
                DailyFirstRewardItem dTemp = null;
                if (i >= nItemList.Count)
                {
                    Vector3 v3 = nItem.transform.localPosition;
                    // New rows stack downward 150 units apart from the template; for example, row
                    // 3 sits 450 below it.
                    v3.y = v3.y - 150 * i;

                    temp = (GameObject)Instantiate(nItem);
                    dTemp = temp.GetComponent<DailyFirstRewardItem>();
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

                dTemp.SetInfo(redata,tmplist[i],misHasDone);
            }
        }
    }
    
    List<ActInfo> SortTheResp( DayChargeActivityInfoResp resp)
    {
        // Entries with a_state 1 are dropped and never shown.
        List<ActInfo> _list = new List<ActInfo>();
        for(int i =0;i<resp.continue_recharge_info.Length; i++)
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
                // The score is a p_state weight (1 for 0, 95 for 1, 200 for anything else) plus
                // the kept count minus the id, and a higher score sorts first. With ids 1, 2 and 3
                // in p_state 0, 1 and 2, the scores are 1+2=3, 95+1=96 and 200+0=200, so the order
                // is 3, 2, 1. Within one p_state, lower ids come first, and the state weight
                // decides the order only while ids differ by less than 94.
                int is1id = rewardcount - sp1.id;
                int is2id = rewardcount - sp2.id;

                int is1 = 0;
                if (sp1.p_state == 0)
                {
                    is1 = 1;
                }
                else if (sp1.p_state == 1)
                {
                    is1 = 95;
                }
                else
                {
                    is1 = 200;
                }
                int is2 = 0;
                if (sp2.p_state == 0)
                {
                    is2 = 1;
                }
                else if (sp2.p_state == 1)
                {
                    is2 = 95;
                }
                else
                {
                    is2 = 200;
                }

                int result1 = is1 + is1id;
                int result2 = is2 + is2id;

                if (result1 > result2)
                {
                    return -1;
                }
                else if (result1 < result2)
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
