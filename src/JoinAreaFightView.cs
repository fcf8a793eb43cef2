/*
 * Detail page for the manor named by a GuildManorInfoResp's manor_id. SetData stores the response,
 * picks the matching ManorInfo, and loads that manor's area config and the current stage. It then
 * fills the background, common info, rewards and activity sections in that order. Later stage
 * updates arrive through GET_GUILD_MANOR_STAGE_COMP and rerun only SetActivityInfo, so SetData
 * must already have run. The goto button lets the owning guild in at any time, and a fighting
 * guild only in stages 3 and 4.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;
using System;
using UnityEngine;


public class JoinAreaFightView : MonoBehaviour
{
    public UIButton BtnGotoArea;
    public UILabel txtMapName;
    public UILabel txtOwnerName;
    public UITexture spMapBG;

    public UILabel txtApplyGuildCount;
    public UILabel txtApplyMyGuildAreaCount;
    public UILabel txtApplyMyGuildAreaTime;

    public UILabel txtMyPrice;
    public UILabel txtMyApplyTime;

    public UILabel txtActivityInfo;
    public UILabel txtActivityStartTime;
    public UILabel txtATKTime;

    public UILabel txtManorName;
    public UILabel txtMapLV;
    public UILabel txtMapFixPrice;
    public UILabel txtOwnerDays;

    public UILabel txtGiftName;
    public UILabel txtGiftInfo;
    public UISprite spGiftIcon;

    public UILabel txtBossName;
    public UILabel txtBossInfo;
    public UISprite spBossIcon;

    public GameObject applyInfo;
    public GameObject applyInfo1;
    public GameObject startATKInfo;


    /// <summary>
    /// These fields are set by SetData; CurActivityStageInfo is also refreshed by the stage event.
    /// </summary>
    GuildManorInfoResp ManorList;
    ManorInfo CurManorInfo;
    GuildAreaInfo CurManorAreaInfo;
    GuildManorStageResp CurActivityStageInfo;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(BtnGotoArea).onClick = OnClickGotoArea;
        EventManager.instance.AddEventListener(EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP", UpdateGuildManorStageInfoComp);
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "GET_GUILD_MANOR_STAGE_COMP", UpdateGuildManorStageInfoComp);
    }

    void UpdateGuildManorStageInfoComp(params object[] args)
    {
        CurActivityStageInfo = ManagerTemplate<GuildManager>.instance.manorStageInfo;
        SetActivityInfo();
    }

    void OnClickGotoArea(GameObject go)
    {
        // The check short-circuits, so for the owner the stage is never read. Any other guild must
        // be attacker or defender, and the stage must be 3 or 4, named STAGE_PREPARE and
        // STAGE_START in GuildFightStage.
        if (IsMyGuildArea() || (CanFightArea() && (CurActivityStageInfo.stage == 3 || CurActivityStageInfo.stage == 4)))
        {
            Facade.Instance.SendNotification("GUILD_SHOW_PANEL");
            Facade.Instance.SendNotification(GuildCommand.NAME, null, "GOTO_GUILD_AREA");
        }
        else
        {
            TipsManager.ShowOTTip("guild_enter_area_error");
        }
    }

    bool CanFightArea()
    {
        // Compares the player's guild id with the manor's attacker and defender only, not with its
        // master.
        return (CurManorInfo.attacker.guildid == ManagerTemplate<GuildManager>.instance.guildInfo.id || 
                CurManorInfo.defender.guildid == ManagerTemplate<GuildManager>.instance.guildInfo.id);
    }

    internal void SetData(GuildManorInfoResp rs)
    {
        ManorList = rs;
        CurManorInfo = GetCurManorInfo();
        // GetCurManorInfo returns null when no entry matches manor_id, and this line then throws,
        // so the response must contain its own manor.
        CurManorAreaInfo = ManagerTemplate<GuildManager>.instance.GetGuildAreaInfo(CurManorInfo.manor_id);
        CurActivityStageInfo = ManagerTemplate<GuildManager>.instance.manorStageInfo;

        SetMapBgInfo();
        SetMapCommonInfo();
        SetMapAwardInfo();
        SetActivityInfo();
    }

    void SetActivityInfo()
    {
        // In stage 1 the owning guild sees applyInfo1 with the applicant count and the deadline.
        // Any other guild sees applyInfo with the applicant count, its own bid from
        // ManorList.price and the same deadline.
        if (CurActivityStageInfo.stage == 1)
        {

            txtActivityInfo.text = string.Empty;
            startATKInfo.SetActive(false);
            if (IsMyGuildArea())
            {
                applyInfo.SetActive(false);
                applyInfo1.SetActive(true);
                txtApplyMyGuildAreaCount.text = CurManorInfo.apply_list.Length.ToString()+ "个";
                txtApplyMyGuildAreaTime.text = "截至 " + GetDate(CurActivityStageInfo.time);
            }
            else
            {
                applyInfo.SetActive(true);
                applyInfo1.SetActive(false);
                txtApplyGuildCount.text = CurManorInfo.apply_list.Length.ToString()+"个";
                txtMyPrice.text = ManorList.price.ToString() + "帮会资金"; 
                txtMyApplyTime.text ="截至 "+GetDate(CurActivityStageInfo.time);
            }

        }
        else if (CurActivityStageInfo.stage == 2 || CurActivityStageInfo.stage == 3 || CurActivityStageInfo.stage == 4)
        {
            // Stages 2 to 4 show the attack section. The owner is told who attacks, or that nobody
            // does; an attacker or defender gets the success text with the manor name; any other
            // guild gets the fail text and has the section hidden.
            txtActivityInfo.active = true;
            applyInfo.SetActive(false);
            applyInfo1.SetActive(false);
            startATKInfo.SetActive(true);
            if (IsMyGuildArea())
            {
                if (CurManorInfo.attacker.guildname != string.Empty)
                {
                    txtActivityInfo.text = PrireLin.Managers.OTManager.Get("guild_area_fight_me", CurManorInfo.attacker.guildname);
                }
                else
                {
                    txtActivityInfo.text = PrireLin.Managers.OTManager.Get("guild_area_fight_me_none");
                }
                txtATKTime.text = GetDate(CurActivityStageInfo.time);
                txtATKTime.active = true;
            }
            else if (CurManorInfo.attacker.guildid == ManagerTemplate<GuildManager>.instance.guildInfo.id || CurManorInfo.defender.guildid == ManagerTemplate<GuildManager>.instance.guildInfo.id)
            {
                // txtManorName.text is filled by SetMapCommonInfo, which SetData runs before this
                // method.
                txtActivityInfo.text = PrireLin.Managers.OTManager.Get("guild_area_can_fight_suc", txtManorName.text);
                txtATKTime.text = GetDate(CurActivityStageInfo.time);
                txtATKTime.active = true;
            }
            else
            {
                txtActivityInfo.text = PrireLin.Managers.OTManager.Get("guild_area_can_fight_fail");
                startATKInfo.SetActive(false);
            }
        }
        else if (CurActivityStageInfo.stage == 5)
        {
            // Stage 5 reports a win when the player's guild is the master and a loss otherwise;
            // any other stage leaves the sections as they were.
            txtActivityInfo.active = true;
            applyInfo.SetActive(false);
            applyInfo1.SetActive(false);
            startATKInfo.SetActive(false);
            if (CurManorInfo.master.guildid == ManagerTemplate<GuildManager>.instance.guildInfo.id)
            {
                txtActivityInfo.text = PrireLin.Managers.OTManager.Get("guild_area_fight_suc");
            }
            else 
            {
                txtActivityInfo.text = PrireLin.Managers.OTManager.Get("guild_area_fight_fail");
            }
        }
    }

    public bool IsMyGuildArea()
    {
        if (CurManorInfo == null || CurManorInfo.master == null)
        {
            return false;
        }
        return CurManorInfo.master.guildid == ManagerTemplate<GuildManager>.instance.guildInfo.id;
    }

    /// <summary>
    /// Adds the seconds to the Unix epoch moved forward eight hours, then formats month, day, hour
    /// and minute: 0 gives 01月01 08:00 and 3600 gives 01月01 09:00.
    /// </summary>
    string GetDate(int time)
    {
        DateTime fieldValue = DateTime.Parse("1970-1-1 8:00:00");
        DateTime value = fieldValue.AddSeconds(time);
        return value.ToString("MM月dd HH:mm");
    }

    void SetMapAwardInfo()
    {
        Goodscfg goodsInfo;
        // Leaders see the first master reward and everyone else the first common reward, so both
        // arrays need at least one entry.
        if (ManagerTemplate<GuildManager>.instance.IsGuildLeader())
        {
             goodsInfo = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(CurManorAreaInfo.awardMaster[0].itemId);
        }
        else
        {
            goodsInfo = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(CurManorAreaInfo.awardCommon[0].itemId);
        }
        txtGiftName.text = goodsInfo.goodsName;
        spGiftIcon.spriteName = goodsInfo.icon;

        MonData monData = ManagerTemplate<MonsterManager>.instance.getMonsterData(CurManorAreaInfo.boss);
        txtBossName.text = monData.name;
        spBossIcon.spriteName = monData.headIcon;
    }

    void SetMapCommonInfo()
    {
        GuildAreaInfo gaInfo = ManagerTemplate<GuildManager>.instance.GetGuildAreaInfo(this.CurManorInfo.manor_id);
        SceneTemplate scene = ManagerTemplate<MapSceneManager>.instance.getMapInfo(gaInfo.sceneId);
        txtManorName.text = scene.sceneName + "(" + gaInfo.reqGuildLv + "级)";
        txtMapLV.text = CurManorAreaInfo.reqGuildLv.ToString() + "级";
        txtMapFixPrice.text = CurManorAreaInfo.maintenanceCost.ToString() + "帮会资金/天";
        // A capture_time of 0 marks the manor as unoccupied.
        if (CurManorInfo.capture_time == 0)
        {
            txtOwnerDays.text = "未占领";
        }
        else
        {
            // Time elapsed since capture is divided by 10000000, then 3600, then 24, and rounded
            // up to whole days.
            txtOwnerDays.text = (Mathf.Ceil((ManagerTemplate<TimeManager>.instance.CurServerTime() - CurManorInfo.capture_time) / 10000000 / 3600 / 24).ToString()) + "天";
        }
    }

    ManorInfo GetCurManorInfo()
    {
        // A linear search, where the first entry with a matching manor_id wins.
        for (int i = 0; i < ManorList.manor_info.Length; i++)
        {
            if (ManorList.manor_id == ManorList.manor_info[i].manor_id)
            {
                return ManorList.manor_info[i];
            }
        }
        return null;
    }

    void SetMapBgInfo()
    {
        GuildAreaInfo gaInfo = ManagerTemplate<GuildManager>.instance.GetGuildAreaInfo(CurManorInfo.manor_id);
        SceneTemplate scene = ManagerTemplate<MapSceneManager>.instance.getMapInfo(gaInfo.sceneId);
        // The [b] prefix is NGUI bold markup.
        txtMapName.text = "[b]" + scene.sceneName + "(" + gaInfo.reqGuildLv + "级)";
        txtOwnerName.text = CurManorInfo.master.guildname == string.Empty ? "未占领" : CurManorInfo.master.guildname + "帮会已占领";
        // The background texture path ends in the manor id, so manor 3 loads UI/Texture/Guild/3.
        spMapBG.mainTexture = Pool.GetPrefab("UI/Texture/Guild/" + ((int)CurManorInfo.manor_id)) as Texture2D;
    }
}
