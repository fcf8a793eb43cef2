/*
 * Builds the challenge list from DungeonManager.GetDungeonChallengeList, one toggle button per
 * config, and keeps openDesc in sync with whichever toggle is on. Start builds the buttons once.
 * OnEnable refreshes their unlock and count display each time the view is shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PelriZo;
using Config;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using NetProtocol;
using JaldeLio.Manager;
using Object = UnityEngine.Object;

/// <summary>
/// 副本展示界面
/// </summary>
public class DungeonOpenView : UIViewBase, IViewDataUpdate
{
    public UIGrid btnParent;
    public DungeonOpenDesc openDesc;
    public GameObject openBtnTemplet;

    private List<DungeonOpenBtn> btnsList = new List<DungeonOpenBtn>();

    void Start()
    {
        BuildDungeonButtons();
    }

    private void BuildDungeonButtons()
    {
        List<DungeonChallengecfg> cfgsList = ManagerTemplate<DungeonManager>.instance.GetDungeonChallengeList();
        int count = 0;
        UIToggle toggle = null;
        foreach (DungeonChallengecfg cfg in cfgsList)
        {
            GameObject btnObj = NGUITools.AddChild(
                btnParent.gameObject,
                openBtnTemplet
                );
            DungeonOpenBtn btn = btnObj.GetComponent<DungeonOpenBtn>();
            // Buttons are named by their list position.
            btn.name = count.ToString();
            btn.SetInfo(cfg);
            btnsList.Add(btn);
            UIToggle tmpToggle = btnObj.GetComponent<UIToggle>();
            // Every toggle change, whether switching on or off, runs OnOpenToggleChange, which
            // scans all buttons for the one now on.
            EventDelegate.Add(tmpToggle.onChange, OnOpenToggleChange);
            if (count == 0)
            {
                toggle = tmpToggle;
            }
            count += 1;
        }
        // The first toggle is switched on only after all buttons are in btnsList, so the change
        // handler finds it and fills openDesc with the first config. An empty config list leaves
        // openDesc untouched.
        if (toggle != null)
        {
            toggle.value = true;
        }
        openBtnTemplet.SetActive(false);
        btnParent.Reposition();
    }

    private void OnOpenToggleChange()
    {
        foreach (DungeonOpenBtn btn in btnsList)
        {
            if (btn.GetComponent<UIToggle>().value)
            {
                UpdateDescInfo(btn.getCfgData());
            }
        }
    }

    /// <summary>
    /// On the first enable this runs before Start, while btnsList is still empty.
    /// </summary>
    private void OnEnable()
    {
        foreach (DungeonOpenBtn btn in btnsList)
        {
            btn.updateInfo();
        }
    }

    private void UpdateDescInfo(DungeonChallengecfg cfg)
    {
        openDesc.SetInfo(cfg);
    }

    public bool UpdateData(params object[] args)
    {
        return true;
    }
}
