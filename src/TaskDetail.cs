/*
 * Task list page that clones one TaskItemInfo row per task in TaskManager.TaskList, fills the rows
 * in use, hides the rest and then resets the scroll view.
 */
using Config;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TaskDetail : TaskViewChild
{
    public PoolViewItem pool;   
    public UnityEngine.GameObject tipsPos;
    public UIScrollView scrollView;
    public TaskItemInfo nTempTaskItemInfo;

    /// <summary>
    /// Holds every clone made so far, which can be more rows than the current task list.
    /// </summary>
    private List<TaskItemInfo> nTaskInfoList = new List<TaskItemInfo>();


    public override void InitPanel(string str)
    {
        ManagerTemplate<UIManager>.instance.getCloneList<TaskItemInfo>(nTempTaskItemInfo, nTempTaskItemInfo.gameObject, new Vector3(0,-155,0), 1, ManagerTemplate<TaskManager>.instance.TaskList.Count, nTaskInfoList);

        for (int i = 0; i < nTaskInfoList.Count; i++) 
        {
            if (i < ManagerTemplate<TaskManager>.instance.TaskList.Count)
            {
                nTaskInfoList[i].gameObject.SetActive(true);
                // tipsPlace is set before SetInfo because the row hands it to its award items
                // while filling them.
                nTaskInfoList[i].tipsPlace = tipsPos;
                nTaskInfoList[i].SetInfo(ManagerTemplate<TaskManager>.instance.TaskList[i]);
            }
            else
            {
                // Rows left from a longer earlier list are hidden rather than destroyed.
                nTaskInfoList[i].gameObject.SetActive(false);
            }
        }
        scrollView.ResetPosition();
    }


    void OnDisable() 
    {
    }
}
