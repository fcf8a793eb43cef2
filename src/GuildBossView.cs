/*
 * Lists the guild boss dungeons in a scroll view, one GuildBossItem per cfg_id, and positions the
 * scroll so a chosen item sits in the middle. Items are created from itemTemplate the first time a
 * cfg_id appears, reused later, and all hidden before each rebuild. The rebuild runs on Start and
 * OnEnable and is skipped until GuildManager holds a boss response.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using Config;
using PrireLin.Managers;

using GuildDungeonProgress = NetProtocol.GuildDungeonProgress;
public class GuildBossView : UIViewBase, IViewDataUpdate
{

    public UIButton btnPre;
    public UIButton btnNext;
    public UILabel txtTips;
    public UIGrid gridList;
    public GameObject itemTemplate;
    public UIScrollView scrollView;
    private UIPanel panelOnScrollView;
    /// <summary>
    /// Items are cached by cfg_id, so a refresh updates existing cards instead of duplicating them.
    /// </summary>
    private Dictionary<int, GuildBossItem> itemDict = new Dictionary<int, GuildBossItem>();

    private int focusMiddleIndex = -1;
    void Start()
    {
        btnPre.GetComponent<UIEventListener>().onClick = OnClickBtnPre;
        btnNext.GetComponent<UIEventListener>().onClick = OnClickBtnNext;
        UpdateData();
    }

    private void OnClickBtnNext(GameObject go)
    {
        scrollView.Scroll(9);
    }

    private void OnClickBtnPre(GameObject go)
    {
        scrollView.Scroll(-9);
    }

    void OnEnable()
    {
        UpdateData(null);
    }

    public bool UpdateData(params object[] args)
    {
        if(ManagerTemplate<GuildManager>.instance.bossDungeonResp == null)
        {
            return true;
        }
        UpdateItemList();
        return true;
    }

    void UpdateItemList()
    {
        foreach (GuildBossItem curItem in itemDict.Values)
        {
            curItem.gameObject.SetActive(false);
        }
        int lastDungeonId = -1;
        int finishIndex = -1;
        // Starts at int.MaxValue so the smallest cfg_id still unrewarded wins. If every boss is
        // rewarded, it stays there and, after the decrement, the focus is clamped to the last
        // usable index.
        int firstValidId = int.MaxValue;
        GuildDungeonProgress[] list = ManagerTemplate<GuildManager>.instance.bossDungeonResp.boss_list;
        for(int i=0; i < list.Length; i++)
        {
            GuildDungeonProgress curData = list[i];
            GuildBossItem curItem = null;
            if (!itemDict.ContainsKey(curData.cfg_id))
            {
                GameObject itemObj = Instantiate(itemTemplate) as GameObject;
                itemObj.name = curData.cfg_id.ToString();
                curItem = itemObj.GetComponent<GuildBossItem>();
                curItem.SetData(curData);
                NGUITools.AddChild(itemTemplate.transform.parent.gameObject, itemObj, false);
                itemDict.Add(curData.cfg_id, curItem);
            }
            else
            {
                curItem = itemDict[curData.cfg_id];
                curItem.SetData(curData);
            }
            curItem.gameObject.SetActive(true);

            // lastDungeonId and finishIndex end as the highest list index that is open and
            // finished, or -1 when there is none.
            if(curData.is_open == 1)
            {
                lastDungeonId = i;
            }
            if(curData.is_finish == 1)
            {
                finishIndex = i;
            }
            if (curData.is_rewarded == 0 && firstValidId > curData.cfg_id)
            {
                firstValidId = curData.cfg_id;
            }
        }
        firstValidId--;
        // Example with 5 bosses: nothing open and nothing finished gives focus 1; finishIndex 1
        // gives focus 2.
        if (lastDungeonId == -1 && finishIndex != list.Length - 1)
        {
            focusMiddleIndex = 1; //第一个居中
        }
        else if (finishIndex != list.Length - 1 && finishIndex != -1)
        {
            focusMiddleIndex = finishIndex + 1; //已经打完过副本
        }
        else if(firstValidId == -1)
        {
            focusMiddleIndex = list.Length - 2;//打完了
        }
        else if (firstValidId == 0)
        {
            focusMiddleIndex = 1;//第1个奖励可以领
        }
        else if(firstValidId == list.Length - 1)
        {
            focusMiddleIndex = list.Length - 2;//最后一个奖励可以领
        }
        else
        {
            focusMiddleIndex = firstValidId; //中间某个奖励可以领
        }
        // Clamping keeps the focus between 1 and Length-2 so the centered item has a neighbour on
        // each side; for example, a focus of 4 in a 5-item list becomes 3.
        if (focusMiddleIndex <= 0)
        {
            focusMiddleIndex = 1;
        }
        else if(focusMiddleIndex >= list.Length - 1)
        {
            focusMiddleIndex = list.Length - 2;
        }
        ResetPos(focusMiddleIndex);
        itemTemplate.gameObject.SetActive(false);
        gridList.Reposition();
    }

    void ResetPos(int middleIndex)
    {
        panelOnScrollView = scrollView.panel;
        if(null == panelOnScrollView)
        {
            return;
        }
        const int BeginX = 201;
        const int BeginOffset = 0;
        // The panel moves by -280 for each index while clipOffset moves by +280, so the clip
        // region stays in place on screen as the content shifts. For middleIndex 3, x is
        // 201-560=-359 and the offset is 560.
        panelOnScrollView.transform.localPosition = new Vector3(BeginX - (middleIndex - 1) * 280, panelOnScrollView.transform.localPosition.y, panelOnScrollView.transform.localPosition.z);
        panelOnScrollView.clipOffset = new Vector2(BeginOffset + (middleIndex - 1) * 280, panelOnScrollView.clipOffset.y);
    }
}
