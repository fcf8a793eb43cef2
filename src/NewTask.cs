/*
 * Task panel that pairs each TaskHeader toggle with the ClonePrefab at the same index in
 * cloneList. Checking a header sets that clone's nTypePath, shows it and, two frames later, calls
 * InitPanel on its TaskViewChild. Unchecking a header hides its clone. When nFunString is empty,
 * header 0 is triggered after init; otherwise _FunPanel picks the starting header.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class NewTask : Panel
{
    public GameObject panelZone;
    public List<TaskHeader> headerList;
    public List<ClonePrefab> cloneList;
    int toggleGroup;
    ClonePrefab clonePrefab;
    public GameObject nShine;
    public GameObject nShine1;
    public GameObject nShine2;
    public UIGrid nGrid;

    public void updateBangHuiTask()
    {
        // Expects the clone shown at that moment to hold a BangHuiTask.
        clonePrefab.GetObject<BangHuiTask>(false).UpdateBangHuiData();
        ShowShine1();
    }

    private void ShowShine1()
    {
        // The two highlight objects follow TaskManager.IsHaveTaskReward and IsHaveBangHuiRed.
        nShine1.SetActive(TaskManager.instance.IsHaveTaskReward());
        nShine2.SetActive(TaskManager.instance.IsHaveBangHuiRed());
    }

    protected override void _Init()
    {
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
                TaskViewChild viewChild = clonePrefab.GetObject<TaskViewChild>(false);

                StartCoroutine(InitChild(viewChild, nFunString));
            }
            if (e.lastCheckedObject != null)
            {
                int index = headerList.FindIndex(toggle => toggle == e.lastCheckedObject);

                cloneList[index].gameObject.SetActive(false);
            }
        });

        // Headers 1 and 2 appear only when isOpenUI returns true for 11 and 77; Reposition then
        // closes any gaps in the grid.
        headerList[1].gameObject.SetActive(
            PlayerManager.instance.isOpenUI(11));
        headerList[2].gameObject.SetActive(
            PlayerManager.instance.isOpenUI(77));

        if (nFunString == string.Empty)
            DefaultTrigger(0);
        ShowShine1();

        nGrid.Reposition();

    }

    public void UpdateView()
    {
        ShowShine1();

        if (clonePrefab != null)
        {
            TaskViewChild viewChild = clonePrefab.GetObject<TaskViewChild>(false);

            StartCoroutine(InitChild(viewChild, nFunString));
        }
    }

    IEnumerator InitChild(TaskViewChild child, string nFunString)
    {
        yield return 0;
        yield return 1;
        child.InitPanel(nFunString);
        RewardManager.instance._DailyTaskReds();
    }

    public override void _FunPanel(string funType)
    {
        int index = 0;
        // A non-numeric funType, or 1 while UI 11 is not open, falls back to 0; for example, "2"
        // stays 2 and "abc" becomes 0.
        if (!int.TryParse(funType, out index) ||
            (index == 1 && !PlayerManager.instance.isOpenUI(11)))
        {
            index = 0;
        }
        DefaultTrigger(index);

    }

    IEnumerator OnDefaultTrigger(int index)
    {
        yield return 1;
        headerList[index].Trigger();
    }

    private void DefaultTrigger(int index)
    {
        // An index past the end falls back to the first header; for example, 5 with three headers
        // becomes 0.
        if (index >= headerList.Count)
        {
            index = 0;
        }
        StartCoroutine(OnDefaultTrigger(index));
    }
}
