/*
 * Shows the guild manor war page, driven by GuildManager.manorStageInfo and by a manor list
 * fetched from the server. Each enable requests that list through GuildCommand, with SetAreaData
 * as the callback, and redraws from the current stage. The stage event also triggers a redraw for
 * as long as the view exists. The labels for time, button and own status come from the stage
 * number and from GuildManager's apply, match, start and end flags, checked against the fetched
 * ManorInfoData. The buttons send GuildCommand notifications or show a tip.
 */
using System;
using System.Collections.Generic;
using Config;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class GuildWarView : MonoBehaviour
{
    public List<ApplyAreaItem> GuildItemList;
    public UILabel TxtState;
    public UILabel TxtCurApplyAreaName;
    public UILabel TxtTime;
    public UILabel TxtWarOpenState;
    public UILabel TxtTimeTitle;
    public UIButton BtnRule;
    public UIButton BtnReward;
    public UIButton BtnState;
    /// <summary>
    /// Stays null until the first SetAreaData callback, and methods that need it either check it or
    /// run only after it is set.
    /// </summary>
    private GuildManorInfoResp ManorInfoData;
    public GameObject nShineObj;
    void Start()
    {
        BtnReward.gameObject.SetActive(false);

        // This listener is removed in OnDestroy.
        EventManager.instance.AddEventListener(EventManager.instance,"GET_GUILD_MANOR_STAGE_COMP", OnManorStageChanged);
        
        
        Pool.GetComponent<UIEventListener>(BtnRule).onClick = OnClickRuleInfo;
        Pool.GetComponent<UIEventListener>(BtnReward).onClick = OnClickReward;
        Pool.GetComponent<UIEventListener>(BtnState).onClick = OnClickGotoWar;
        SetCfgData();
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance,"GET_GUILD_MANOR_STAGE_COMP", OnManorStageChanged);
    }


    /// <summary>
    /// The whole redraw is skipped while no stage info exists. A can_reward value other than 0 or 1
    /// leaves the hint as it was.
    /// </summary>
    private void OnManorStageChanged(params object[] args)
    {
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo == null)
            return;

        UpdateButtonState();
        UpdateTimeInfo();

        if (ManorInfoData != null)
            UpdateCurAreaInfo();

        if (ManagerTemplate<GuildManager>.instance.manorStageInfo.can_reward == 0)
        {
            nShineObj.SetActive(false);
        }
        else if (ManagerTemplate<GuildManager>.instance.manorStageInfo.can_reward == 1)
        {
            nShineObj.SetActive(true);
        }
    }

    private void UpdateTimeInfo()
    {
        // In stage 1 a date is shown only once the list has arrived and its price is positive.
        // Otherwise the registration text stays. Stage 4 shows the opened text, and any stage
        // other than 1, 2 or 4 shows the date under the next-war title.
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 1)
        {
            if (ManorInfoData == null)
            {
                TxtTime.text = "报名中...";
            }
            else if (ManorInfoData.price > 0)
            {
                TxtTime.text = GetDate(ManagerTemplate<GuildManager>.instance.manorStageInfo.time);
            }
            else
            {
                TxtTime.text = "报名中...";
            }
            TxtTimeTitle.text = "[b]领地争霸战";
        }
        else if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 2)
        {
            TxtTime.text = GetDate(ManagerTemplate<GuildManager>.instance.manorStageInfo.time);
            TxtTimeTitle.text = "[b]领地争霸战";
        }
        else if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 4)
        {
            TxtTime.text = "已开启";
            TxtTimeTitle.text = "[b]领地争霸战";
        }
        else
        {
            TxtTime.text = GetDate(ManagerTemplate<GuildManager>.instance.manorStageInfo.time);
            TxtTimeTitle.text = "[b]下次领地争霸时间";
        }
    }

    private void UpdateButtonState()
    {
        if (ManagerTemplate<GuildManager>.instance.IsManorWarStart)
        {            
            TxtWarOpenState.text = "进入领地";
            BtnState.isEnabled = true;
        }
        else
        {           
            TxtWarOpenState.text = "领地战未开启";
            BtnState.isEnabled = false;
        }
    }

    private void SetCfgData()
    {
        // Each item is given id i + 101, so the first item gets 101 and the third gets 103.
        for (int i = 0; i < GuildItemList.Count; i++)
        {
            GuildItemList[i].SetCfgData(i + 101);
        }
    }

    void OnEnable()
    {
        // The callback runs SetAreaData when the list arrives. The stage redraw right after it
        // uses whatever ManorInfoData is already held.
        Facade.Instance.SendNotification(GuildCommand.NAME, new Action<GuildManorInfoResp>(SetAreaData), "GET_MANOR_LIST_INFO");       
        OnManorStageChanged(null);
    }

    /// <summary>
    /// Treats time as seconds since 1970-01-01 08:00, so 0 gives "01月01 08:00" and 3600 gives
    /// "01月01 09:00".
    /// </summary>
    string GetDate(int time)
    {
        DateTime startTime = DateTime.Parse("1970-1-1 8:00:00");
        return startTime.AddSeconds(time).ToString("MM月dd HH:mm");
    }

    private void SetAreaData(GuildManorInfoResp data)
    {
        ManorInfoData = data;
        OnManorStageChanged(null);
        UpdateAreaItemsInfo();
        UpdateCurAreaInfo();
    }

    /// <summary>
    /// Item i reads manor_info[i], so the list is expected to have at least as many entries as
    /// GuildItemList.
    /// </summary>
    void UpdateAreaItemsInfo()
    {
        if (ManorInfoData != null)
        {
            for (int i = 0; i < GuildItemList.Count; i++)
            {
                GuildItemList[i].SetData(ManorInfoData.manor_info[i]);
            }
        }
    }

    /// <summary>
    /// Needs ManorInfoData to be set. The start and end checks run after the apply and match
    /// checks, so in the start or end phase their text is what remains.
    /// </summary>
    void UpdateCurAreaInfo()
    {
        if (ManagerTemplate<GuildManager>.instance.IsManorWarApply)//报名
        {
            if (ManorInfoData.price > 0) // 已经报名
            {                
                TxtCurApplyAreaName.text = "已报名";
            }
            else                          //  未报名
            {
                TxtCurApplyAreaName.text = "未报名";
            }
        }
        else if (ManagerTemplate<GuildManager>.instance.IsManorWarMatch)
        {
            if (CanFight())
            {
                TxtCurApplyAreaName.text = "获得资格";
            }
            else        
            {              
                TxtCurApplyAreaName.text = "未获得资格";
            }
        }

        if (ManagerTemplate<GuildManager>.instance.IsManorWarStart)//开始
        {
            if (CanFight())
            {
                TxtCurApplyAreaName.text = "争夺中";
            }
            else
            {               
                TxtCurApplyAreaName.text = "未获得资格";
            }
        }
        else if (ManagerTemplate<GuildManager>.instance.IsManorWarEnd)  // 结束
        {
            // A positive manor_id is the manor held at the end, and its name comes from the scene
            // linked to that area.
            if (ManorInfoData.manor_id > 0)
            {                
                GuildAreaInfo info = ManagerTemplate<GuildManager>.instance.GetGuildAreaInfo(ManorInfoData.manor_id);
                SceneTemplate sceneInfo = ManagerTemplate<MapSceneManager>.instance.getMapInfo(info.sceneId);
                TxtCurApplyAreaName.text = sceneInfo.sceneName;
            }
            else
            {
                TxtCurApplyAreaName.text = "未占领";
            }
        }
    }

    /// <summary>
    /// True when the player's guild is the defender or the attacker of any manor in the list, and
    /// false before the list arrives.
    /// </summary>
    bool CanFight()
    {
        if (ManorInfoData == null)
            return false;

        for (int i = 0; i < ManorInfoData.manor_info.Length; i++)
        {
            ManorInfo manor = ManorInfoData.manor_info[i];
            if (manor.defender.guildid == PlayerManager.me.guild_id 
               || manor.attacker.guildid == PlayerManager.me.guild_id)
            {
                return true;
            }
        }        
        return false;
    }

    void OnClickGotoWar(GameObject go)
    {
        if (ManagerTemplate<GuildManager>.instance.IsManorWarStart && CanFight())
        {
            Facade.Instance.SendNotification(GuildCommand.NAME, null, "GOTO_GUILD_AREA");
        }
        else
        {
            TipsManager.ShowTip(2317);
        }
    }

    void OnClickReward(GameObject go)
    {
        // Rewards can be claimed only in stage 6 or stage 1. Any other stage shows a tip.
        if (ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 6
            || ManagerTemplate<GuildManager>.instance.manorStageInfo.stage == 1)
        {
            Facade.Instance.SendNotification(GuildCommand.NAME, null, "GET_GUILD_AREA_GIFT");
        }
        else
        {
            TipsManager.ShowTip(2316);
        }
    }

    void OnClickRuleInfo(GameObject go)
    {       
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarManorRule", false);
    }
}
