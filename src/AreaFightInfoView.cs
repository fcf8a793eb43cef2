/*
 * Battle overlay for the manor war. It shows both guilds' names and their boss health bars, counts
 * down the stage's remaining time, and renames the two statue avatars after their guilds.
 * Listeners for stage changes, scene entry and health updates are added in Awake and removed only
 * in Clean, which also stops the timer and closes the panel. SetData supplies the
 * GuildWarFightInfoResp and starts a half-second UpdateTimeInfo loop; health updates rely on that
 * response for the maximum HP values.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using PrireLin;
using UnityEngine;


public class AreaFightInfoView : Panel
{
    public UIButton BtnClose;
    public UILabel txtHasTime;
    public UIProgressBar MyBloodBar;
    public UIProgressBar OtherBloodBar;
    public UILabel MyGuildName;
    public UILabel OtherGuildName;

    long EndTimeStamp = 0;
    GuildWarFightInfoResp FightInfo;

    /// <summary>
    /// Read live from GuildManager on every access, so the countdown follows stage updates without
    /// keeping a copy here.
    /// </summary>
    GuildManorStageResp CurActivityStageInfo
    {
        get { return ManagerTemplate<GuildManager>.instance.manorStageInfo; }
    }

    void Awake()
    {
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP", OnStageChanged);
        EventManager.instance.AddEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneChange);
        EventManager.instance.AddEventListener(EventManager.instance, "UPDATE_AREA_FIGHT_BLOOD_VIEW", OnUpdateBloodView);
    }

    void OnStageChanged(params object[] args)
    {
        // Closes the overlay as soon as GuildManager reports that the war has ended.
        if (ManagerTemplate<GuildManager>.instance.IsManorWarEnd)
        {
            Clean();
        }
    }

    void OnEnable()
    {
        if (ManagerTemplate<GuildManager>.instance.CurManorWarHpInfo != null && FightInfo != null)
        {
            // Health may have arrived before the panel showed, so the stored value is applied now
            // (SetData applies it when the fight info comes later); otherwise both bars start full.
            OnUpdateBloodView(new object[]{ManagerTemplate<GuildManager>.instance.CurManorWarHpInfo});
        }
        else
        {
            MyBloodBar.value = 1;
            OtherBloodBar.value = 1;
        }
    }

    void Clean()
    {
        CancelInvoke();
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP", OnStageChanged);
        EventManager.instance.RemoveEventListener(EventManager.instance, "SCENE_ENTERED", OnSceneChange);
        EventManager.instance.RemoveEventListener(EventManager.instance, "UPDATE_AREA_FIGHT_BLOOD_VIEW", OnUpdateBloodView);
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Guild/AreaFightInfoView");
    }

    void OnSceneChange(params object[] args)
    {
        // Entering any scene whose sceneType is not 5 closes the overlay.
        if (ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneType != 5)
        {
            Clean();
        }
    }

    public void SetData(GuildWarFightInfoResp data)
    {
        FightInfo = data;
        MyGuildName.text = data.defend_guild_name;
        OtherGuildName.text = data.attack_guild_name;
        if (ManagerTemplate<GuildManager>.instance.CurManorWarHpInfo != null)
            OnUpdateBloodView(new object[]{ManagerTemplate<GuildManager>.instance.CurManorWarHpInfo});

        // Cancelling first keeps repeated SetData calls from stacking extra timers.
        this.CancelInvoke();
        this.InvokeRepeating("UpdateTimeInfo", 0, 0.5f);  
    }

    void UpdateTimeInfo()
    {
        // Remaining time shows only while the stage end time is ahead of server time. A missing
        // stage shows the not-started text, and a passed end time shows the ended text.
        if (CurActivityStageInfo != null && CurActivityStageInfo.time > ManagerTemplate<TimeManager>.instance.CurServerTimeSec())
        {
            txtHasTime.text = TimeManager.RemainTimeToFormat(CurActivityStageInfo.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec());
            DaltaVo.Log(CurActivityStageInfo.stage + "剩余时间。。。。。。。。。。。。。。。113");
        }
        else if (CurActivityStageInfo == null)
        {
            txtHasTime.text = "未开启";
        }
        else
        {
            txtHasTime.text = "已结束";
        }

        // This runs on every tick, so the statue names are applied again if the avatars appear
        // after the fight info arrives.
        if(FightInfo != null)
        {
            // The attack_boss avatar is labelled with the attacking guild and defend_boss with the
            // defending guild; either may be absent, and is then skipped.
            MapAvatarData myMostData = ManagerTemplate<MonsterManager>.instance.getAvatarData(FightInfo.attack_boss);
            MapAvatarData otherMostData = ManagerTemplate<MonsterManager>.instance.getAvatarData(FightInfo.defend_boss);
            if(myMostData != null)
            {
                myMostData.PlayerVO.playerInfo.nick_name = "[" + FightInfo.attack_guild_name + "]的雕像";
                myMostData.PlayerView.UpdatePlayerName();
            }
            if (otherMostData != null)
            {
                otherMostData.PlayerVO.playerInfo.nick_name = "[" + FightInfo.defend_guild_name + "]的雕像";
                otherMostData.PlayerView.UpdatePlayerName(); 
            }
        }
    }

    void OnUpdateBloodView(params object[] args)
    {
        GuildBossHpResp data = args[0] as GuildBossHpResp;
        // Each bar is current HP over maximum HP from FightInfo, so defend_hp 3000 of 12000 gives
        // 0.25. The defending side feeds MyBloodBar, matching MyGuildName, and FightInfo must
        // already be set.
        float otherGuild = data.attack_hp / (float)FightInfo.attack_hp_max;
        float myGuild = data.defend_hp / (float)FightInfo.defend_hp_max;
        MyBloodBar.value = myGuild;
        OtherBloodBar.value = otherGuild;
    }
}
