/*
 * Hosts the task window's tabs. Each TaskHeader in headerList pairs by index with a ClonePrefab in
 * cloneList, which loads that tab's child panel from the header's panelPath. Selecting a header
 * activates its clone and hides the previous one. The child is initialised two frames later with
 * nFunString. _FunPanel picks the starting tab from a numeric string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// sub panel of TaskView
/// </summary>
public class TaskViewChild : UIViewBase
{
    public virtual void InitPanel(string str)
    {

    }
}

public class TaskView : Panel
{
    public GameObject panelZone;
    public List<TaskHeader> headerList;
    public List<ClonePrefab> cloneList;

    int toggleGroup;
    ClonePrefab clonePrefab;

    public GameObject nShine;
    public GameObject nShine1;

    void ShowShine1()
    {
        nShine1.SetActive(ManagerTemplate<TaskManager>.instance.IsHaveTaskReward());
    }

    protected override void _Init()
    {
        // Every header is registered under the first header's group. headerList and cloneList must
        // share order and length, because selection maps one to the other by index.
        toggleGroup = headerList[0].group;

        cloneList.ForEach(e =>
        {
            e.gameObject.SetActive(false);
        });

        ToggleBase.Register<TaskHeader>(toggleGroup, e =>
        {
            if (e.currentCheckedObject != null)
            {
                int index = headerList.FindIndex(toggle => toggle == e.currentCheckedObject);

                clonePrefab = cloneList[index];
                clonePrefab.nTypePath = headerList[index].panelPath;
                clonePrefab.gameObject.SetActive(true);

                var item = clonePrefab.GetObject<TaskViewChild>();

                StartCoroutine(InitChild(item, nFunString));
            }
            if (e.lastCheckedObject != null)
            {
                int index = headerList.FindIndex(toggle => toggle == e.lastCheckedObject);
                cloneList[index].gameObject.SetActive(false);
            }
        });
        
        // The second tab appears only when isOpenUI(11) passes.
        headerList[1].gameObject.SetActive(ManagerTemplate<PlayerManager>.instance.isOpenUI(11));

        // With no function string the first tab opens here; otherwise _FunPanel chooses the tab.
        if (nFunString == string.Empty)
        {
            DefaultTrigger(0);
        }

        ShowShine1();
    }

    public void UpdateView()
    {
        ShowShine1();
        if (clonePrefab != null)
        {

            var item = clonePrefab.GetObject<TaskViewChild>();

            StartCoroutine(InitChild(item, nFunString));

        }
    }

    IEnumerator InitChild(TaskViewChild child, string nFunString)
    {
        // Waits two frames before InitPanel, then refreshes the daily task red dots.
        yield return 0;
        yield return 1;
        child.InitPanel(nFunString);

        ManagerTemplate<RewardManager>.instance._DailyTaskReds();
    }

    public override void _FunPanel(string funType)
    {
        int funTypeValue;

        // An unparseable string, or "1" while that tab is locked, falls back to tab 0.
        if(!int.TryParse(funType, out funTypeValue))
        {
            funTypeValue = 0;
        }

        if(funTypeValue == 1 && !ManagerTemplate<PlayerManager>.instance.isOpenUI(11))
        {
            funTypeValue = 0;
        }

        DefaultTrigger(funTypeValue);
    }

    IEnumerator OnDefaultTrigger(int index)
    {
        // Waits one frame before triggering the header.
        yield return 1;
        headerList[index].Trigger();
    }

    void DefaultTrigger(int index)
    {
        // An index past the end wraps to the first tab.
        if (index >= headerList.Count)
        {
            index = 0;
        }

        StartCoroutine(OnDefaultTrigger(index));
    }
}
