/*
 * Tracks a chest being opened until a server-time deadline. The constructor opens the countdown
 * panel at once. Each tick compares server seconds with FinishTime, and once that time has passed
 * it unregisters, tells MapChestManager the chest is finished, then stops and recycles the panel.
 */
using UnityEngine;
using PrireLin.Managers;
using PrireLin;
using Config;
using PrireLin.Loader;
using PrireLin.Interfaces;

public class OpenChestAction : ITickObject
{
    private long FinishTime;
    private long curOpenChestId;
    private GameObject OpenChestView;
    public OpenChestAction(long chestID,long finishTime)
    {
        FinishTime = finishTime;
        curOpenChestId = chestID;
        ShowOpenChestView();
    }
    public void Update()
    {
        // The comparison is strict, so the chest finishes on the first tick after the FinishTime
        // second.
        if (TimeManager.instance.CurServerTimeSec() > FinishTime)
        {
            ZALMERIOBaseEngine.RemoveTickObject(this);
            MapChestManager.instance.FinishOpenChest(curOpenChestId);
            RemoveOpenChestView();
        }
    }
    private void ShowOpenChestView()
    {
        OpenChestView = UIManager.instance.ShowUIPanel("UI/Prefab/Activity/OpenChestPanel", true,"",0,null, 100);
        OpenChestView.GetComponent<OpenChestStateView>().StartCountTime(FinishTime);
    }
    private void RemoveOpenChestView()
    {
        OpenChestView.GetComponent<OpenChestStateView>().StopCountTime();
        Pool.Recycle(OpenChestView, false);
    }
}
