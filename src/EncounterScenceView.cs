/*
 * Fills the adventure dungeon's status rows: a countdown, the finder's name, the player's damage
 * against the required amount, and an invite link when one is allowed. The data is the latest
 * pushed response stored by DungeonInfo, or DungeonManager's cached response until a push arrives.
 * UpdateData reads it and writes each row through SetTimeBoCiEx.
 */
using System;
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;

/// <summary>
/// 奇遇副本
/// </summary>
public class EncounterScenceView : DungeonSceneBase
{
    private int mAllGuaiNum;
    private int mCurGuaiNum;
    DungeonAdventureInfoResp resp;
    private int mDp = 10;



    /// <summary>
    /// Registration here and removal in OnDisableView are paired, so the handler runs only while
    /// the view is enabled.
    /// </summary>
    protected override void OnEnableView()
    {
        //注册协议监听
        ProtocolManager.instance.AddProtocolListener(32057, DungeonInfo);
    }
    protected override void OnDisableView()
    {
        //注销协议监听
        ProtocolManager.instance.RemoveProtocolListener(32057, DungeonInfo);
    }
    protected override void ClickLab(string name)
    {
        // The label name is ignored; message 32058 goes out with no body, and the hint text is
        // shown at once.
        ProtocolManager.instance.SendMessage(32058, null);
        SetExContent("成功邀请好友一同奋战，请稍候");
    }
    void DungeonInfo(params System.Object[] args)
    {
        // The payload is at args[1]; anything that is not a DungeonAdventureInfoResp leaves resp
        // null, and the next UpdateData falls back to the cache.
        resp = args[1] as DungeonAdventureInfoResp;
    }
    protected override void UpdateData()
    {
        if (resp == null)
        {
            resp = ManagerTemplate<DungeonManager>.instance._encounterLeftInfoResp;
        }
        if (ManagerTemplate<DungeonManager>.instance.nStateTimeResp != null)
        {
            long timeTemp = ManagerTemplate<DungeonManager>.instance.GetFinishTime() - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            UpdateTime(timeTemp);
        }

        string find = "[f9d5a1]发现者 : [-]";
        if (resp != null)
        {
            find = find + resp.find_name;
        }
        SetTimeBoCiEx(1, find);

        string userhurt = "[f9d5a1]玩家输出 : [-]";
        if (resp != null)
        {
            // Damage is red until cur_damage reaches damage.
            string col = resp.cur_damage < resp.damage ? "[ff0000]" : "[00ff00]";
            userhurt += col + resp.cur_damage.ToString() + "/" + resp.damage.ToString() + "[-]";
        }
        SetTimeBoCiEx(2, userhurt);

        if (resp != null)
        {
            // Any is_invite value other than 0 or 1 leaves the invite row unchanged.
            if (resp.is_invite == 1)
            {

                string invite = "[f9d5a1][url=bo]操       作: [-][00ff00][u]邀请好友[-][/url][/u]";
                SetTimeBoCiEx(3, invite);
            }
            else if (resp.is_invite == 0)
            {
                SetTimeBoCiEx(3, string.Empty);
            }
        }
    }
    private void UpdateTime(long timeTemp)
    {
        // Splits seconds into zero-padded hours, minutes and seconds: 3725 gives 01:02:05. The
        // text is green above 30 seconds and red otherwise. At zero or below no row is written, so
        // the last text stays.
        if (timeTemp > 0)
        {
            long sec1 = timeTemp % 60;
            long sec2 = (timeTemp / 60) % 60;
            long sec3 = timeTemp / 3600;
            string ss1 = string.Empty;
            string ss2 = string.Empty;
            string ss3 = string.Empty;
            if (sec1 < 10)
            {
                ss1 = "0";
            }
            ss1 += sec1.ToString();
            if (sec2 < 10)
            {
                ss2 = "0";
            }
            ss2 += sec2.ToString();
            if (sec3 < 10)
            {
                ss3 = "0";
            }
            ss3 += sec3.ToString();
            string col = "[ff0000]";
            if (timeTemp > 30.0f)
            {
                col = "[00ff00]";
            }
            else
            {
                if (mDp-- < 0)
                {
                    mDp = 10;
                }
            }
            string ss = "[f9d5a1]倒计时间 : [-]";
            ss = ss + col + ss3 + ":" + ss2 + ":" + ss1;
            SetTimeBoCiEx(0, ss);
        }
    }
}
