/*
 * Shows the world boss damage ranking in a collapsible panel: up to three rows for the top
 * entries, plus one row for the player. Rows are cloned from the hidden nTempBt template, placed
 * 35 units apart and reused. CreateItem reads the response that DungeonManager holds in nWBRR. The
 * roll button toggles the panel's tween and flips its arrow.
 */
using Common;
using PrireLin.DataFactory;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldBossBT : MonoBehaviour
{
    public UILabel nRank;
    public UILabel nName;
    public UILabel nData;

    /// <summary>
    /// An entry with order 0 is shown as an empty row.
    /// </summary>
    public void SetInfo(WordBossRankInfo wbr)
    {
        if (wbr.order == 0)
        {
            nName.text = string.Empty;
            nRank.text = string.Empty;
            nData.text = string.Empty;
        }
        else
        {
            nRank.text = wbr.order.ToString();
            nName.text = wbr.nick_name;
            nData.text = wbr.hurt.ToString();
        }
    }
}
public class WorldBossRank:MonoBehaviour
{
    public UIButton btnRoll;
    public UIPlayTween tweener;
    public WorldBossBT nTempBt;
    public WorldBossBT nMyTempBt;
    List<WorldBossBT> nWorldList = new List<WorldBossBT>();
    /// <summary>
    /// Tracks whether the panel is collapsed; each click flips it and plays the tween forward or
    /// back.
    /// </summary>
    bool IsHide = false;
    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnRoll).onClick = OnClickRoll;
    }
    /// <summary>
    /// The arrow turns 180 degrees on Y when collapsed and back to 0 when expanded.
    /// </summary>
    void OnClickRoll(GameObject go)
    {
        if(!IsHide)
        {
            IsHide = true;
            tweener.Play(true);
            btnRoll.tweenTarget.transform.localEulerAngles = new Vector3(0, 180, 0); 
        }
        else
        {
            IsHide = false;
            this.GetComponent<UIPlayTween>().Play(false);
            btnRoll.tweenTarget.transform.localEulerAngles = new Vector3(0, 0, 0); 
        }
    }
    /// <summary>
    /// Rebuilds the rows from DungeonManager's stored ranking response. With no response, every row
    /// is hidden and only the template hiding runs.
    /// </summary>
    public void CreateItem()
    {
        DungeonManager me = ManagerTemplate<DungeonManager>.instance;
        WorldBossRankResp wbrrResp = me.nWBRR;

        // Hides rows whose index has no entry in the current list, e.g. rows 2 and 3 when only one
        // entry remains.
        for (int i = 0; i < nWorldList.Count; i++)
        {
            if (wbrrResp == null || wbrrResp.rank_list.Length <= i)
            {

                nWorldList[i].gameObject.SetActive(false);
            }
        }
        // The template itself is never shown as a row.
        nTempBt.gameObject.SetActive(false);

        if (wbrrResp == null)
        {
            return;
        }

        for (int i = 0; i < wbrrResp.rank_list.Length; i++)
        {
            Vector3 pos = nTempBt.gameObject.transform.localPosition;
            if (nWorldList.Count <= i)
            {
                // New rows go 35 units below the template per index, so row 2 sits 70 below.
                pos.y = pos.y - i * 35;

                GameObject go = (GameObject)GameObject.Instantiate(nTempBt.gameObject);
                go.transform.parent = nTempBt.gameObject.transform.parent;
                go.transform.localPosition = pos;
                go.transform.localScale = nTempBt.gameObject.transform.localScale;

                nWorldList.Add(go.GetComponent<WorldBossBT>());
            }
            nWorldList[i].gameObject.SetActive(true);
            nWorldList[i].SetInfo(wbrrResp.rank_list[i]);

            // Stops after index 2, so at most three rows are shown however long rank_list is.
            if (i == 2)
            {
                break;
            }
        }
        // Needs a non-null response, which the early return above ensures.
        nMyTempBt.SetInfo(wbrrResp.rank_me);
    }
}
