/*
 * Lists every exchange entry of an operate activity, one ExchangeActCostView per id in its rewards
 * list. Start reads the activity data and fills the list. OnEnable and the mediator refresh it by
 * calling SetInfo again, which reuses the rows already cloned.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExchangeActView : UIViewBase {
    public GameObject nItem;
    private Config.OperateActivityData opertbl;
    private List<ExchangeActCostView> ExaList = new List<ExchangeActCostView>();

    void Start()
    {
        nItem.SetActive(false);
        opertbl = (Config.OperateActivityData)getDataEx();
        if (opertbl != null)
        {
            SetInfo();
        }
    }

    /// <summary>
    /// Unity runs OnEnable before Start, so on first enable opertbl is still null and nothing
    /// happens; later enables refresh the rows.
    /// </summary>
    void OnEnable()
    {
        if (opertbl != null)
        {
            SetInfo();
        }
    }

    public void SetInfo()
    {
        bool isOpen = false;
        bool isOver = false;

        // Open covers [openTime, closeTime) and over covers [closeTime, disappearTime). Before
        // openTime or from disappearTime on, both stay false, so the button is shown but disabled.
        int curtime = (int)ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
        if (curtime >= opertbl.openTime && curtime < opertbl.closeTime)
        {
            isOpen = true;
        }
        else if (curtime >= opertbl.closeTime && curtime < opertbl.disappearTime)
        {
            isOver = true;
        }
        for (int i = 0; i < opertbl.rewards.Count; i++)
        {
            GameObject go = null;
            ExchangeActCostView nitem = null;
            if (i >= ExaList.Count)
            {
                Vector3 nCostItemPos = nItem.transform.localPosition;
                // Each new row sits 245 units below the template per index; for example, index 2
                // is 490 below it.
                nCostItemPos.y -= 245 * i;
                go = GameObject.Instantiate(nItem) as GameObject;
                nitem = go.GetComponent<ExchangeActCostView>();
                go.transform.parent = nItem.transform.parent;
                go.transform.localScale = nItem.transform.localScale;
                go.transform.localPosition = nCostItemPos;
                ExaList.Add(nitem);
            }
            else
            {
                go = ExaList[i].gameObject;
                nitem = ExaList[i];
            }
            go.SetActive(true);
            // Each rewards value is passed as the exchange config id for that row.
            nitem.SetInfo( opertbl.rewards[i],isOpen,isOver);
        }

    }
}
