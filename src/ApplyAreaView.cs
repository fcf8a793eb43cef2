/*
 * Shows the manors a guild can bid on. Enabling it requests GET_MANOR_LIST_INFO, and GuildAreaView
 * later passes the manor array to SetData, which binds one entry to each ApplyAreaItem.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using System.Collections.Generic;
using UnityEngine;


public class ApplyAreaView : MonoBehaviour
{
    public List<ApplyAreaItem> AreaList;
    public UILabel TxtApplyTip;

    // Use this for initialization
    void Start()
    {
        TipsData data = ManagerTemplate<TipsManager>.instance.GetData(2853);
        if (data != null)
        {
            TxtApplyTip.text = data.content;
        }
        else
        {
            TxtApplyTip.text = string.Empty;
        }
    }

    internal void SetData(ManorInfo[] manorInfo)
    {
        // Items and manors are paired by index, so manorInfo must have at least AreaList.Count
        // entries.
        for (int i = 0; i < AreaList.Count; i++)
        {
            AreaList[i].SetData(manorInfo[i]);
        }
    }

    void OnEnable()
    {
        Facade.Instance.SendNotification(GuildCommand.NAME, null, "GET_MANOR_LIST_INFO");
    }
}
