/*
 * Shows the lords' names, the first-place guild, the war state and a reward shine. Start hooks the
 * UPDATE_CAMP_WAR_STATE event from CampWarManager and the three buttons, then fills the state, and
 * OnDestroy unhooks the event. Each OnEnable registers a one-shot handler for message 18009 and
 * requests it. The handler removes itself before filling the name labels.
 */
using System.Collections.Generic;
using UnityEngine;
using com.game.vo;
using SmartFoxClientAPI.Data;
using PureMVC.Interfaces;
using com.game;
using PureMVC.Patterns;
using com.game.module.test;
using com.game.module.core;
using com.game.utils;




using PrireLin.Managers;
using NetProtocol;
public class CampWarHonorView : MonoBehaviour
{

    public List<UILabel> PlayerShotList;
    public UILabel TxtGuildName;
    public UILabel TxtTime;
    public UILabel TxtWarState;
    public UIButton BtnRule;
    public UIButton BtnReward;
    public UIButton BtnState;
    public GameObject nShineObj;

    void Start()
    {
        BtnReward.gameObject.SetActive(false);
        EventManager.instance.AddEventListener(
            CampWarManager.instance,
            "UPDATE_CAMP_WAR_STATE",
            OnUpdateCampWarState);
        Pool.GetComponent<UIEventListener>(BtnRule).onClick = OnClickBtnRule;
        Pool.GetComponent<UIEventListener>(BtnReward).onClick = OnClickBtnReward;
        Pool.GetComponent<UIEventListener>(BtnState).onClick = OnClickBtnState;
        UpdateInfo();
    }
    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(
            CampWarManager.instance,
            "UPDATE_CAMP_WAR_STATE",
            OnUpdateCampWarState);
    }
    /// <summary>
    /// Unity calls OnEnable before the first Start, so the lords request goes out before the
    /// buttons are hooked.
    /// </summary>
    private void OnEnable()
    {
        ProtocolManager.instance.AddProtocolListener(18009, OnGetLordsInfo);
        ProtocolManager.instance.SendMessage(18009, null);
    }
    void OnUpdateCampWarState(params object[] args)
    {
        UpdateInfo();
    }

    /// <summary>
    /// When CanJoinWar is true, the join button is enabled and a started message is shown.
    /// Otherwise the button is disabled and, when stage data exists, the time label shows its
    /// next_time as month, day, hour and minute.
    /// </summary>
    public void UpdateInfo()
    {
        if (CampWarManager.instance.CanJoinWar())
        {
            BtnState.isEnabled = true;
            TxtWarState.text = "参与攻城";
            TxtTime.text = "攻城战已开始";
        }
        else
        {
            TxtWarState.text = "攻城未开启";
            BtnState.isEnabled = false;
            if (CampWarManager.instance.stageResp != null)
                TxtTime.text=TimeManager.instance.GetDateByFormat(CampWarManager.instance.stageResp.next_time, "MM月dd HH:mm");
        }

        // No stage yet hides the shine; can_reward values other than 0 and 1 leave it as it was.
        if (CampWarManager.instance.stageResp == null || CampWarManager.instance.stageResp.can_reward == 0)
        {
            nShineObj.SetActive(false);
        }
        else if (CampWarManager.instance.stageResp.can_reward == 1)
        {
            nShineObj.SetActive(true);
        }
    }

    /// <summary>
    /// Sends the CAMPWAR_JOIN_REQ type through CampWarCommand, then closes the honor panel.
    /// </summary>
    void OnClickBtnState(GameObject go)
    {
        Facade.Instance.SendNotification(CampWarCommand.NAME, null, CampWarNotes.CAMPWAR_JOIN_REQ);

        UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarHonorPanel");
    }

    void OnClickBtnReward(GameObject go)
    {
        ProtocolManager.instance.SendMessage(18015, null);
    }
    void OnClickBtnRule(GameObject go)
    {
        UIManager.instance.ShowUIPanel("UI/Prefab/CampWar/CampWarSaberRule", false, string.Empty, 0, null, 100);
    }
    void OnGetLordsInfo(params object[] args)
    {
        // Removing the handler first makes it one-shot, matching the single request sent in
        // OnEnable.
        ProtocolManager.instance.RemoveProtocolListener(18009, OnGetLordsInfo);
        CampBattleLordsResp _resp = args[1] as CampBattleLordsResp;
        SetData(_resp.lords);
    }
    /// <summary>
    /// pos counts from 1: an entry with pos 3 writes label index 2, so every pos must lie in
    /// 1..PlayerShotList.Count. An empty array leaves all labels as they were. Otherwise every
    /// label is first reset to the placeholder, so slots missing from the reply show it. Only the
    /// pos 1 entry sets the guild name.
    /// </summary>
    public void SetData(NetProtocol.PosInfo[] lords)
    {
        if (lords.Length == 0)
        {
            return;
        }
        PlayerShotList.ForEach(e => { e.text = "虚位以待"; });

        for (int i = 0; i < lords.Length; i++)
        {
            PlayerShotList[lords[i].pos-1].text = lords[i].info.nick_name;
            if (lords[i].pos == 1)
            {
                TxtGuildName.text = lords[i].info.guild_name;
            }
        }
        
    }

}
