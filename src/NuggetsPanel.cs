/*
 * Guild nugget dungeon panel. It shows the remaining time, wave progress, rule text and the boss
 * texture for the current wave, along with a row of reward box buttons cloned from a template. All
 * of it is read from GuildManager's status (mDGSSR) and the per-level dungeon table. OnEnable
 * refreshes at once. UpdatePlane refreshes after one frame and a 3 second wait, and isUpdating
 * drops further requests while that delayed refresh is pending. The click handlers send
 * reward-claim or enter-dungeon requests, and each claim schedules a delayed refresh. Start
 * publishes the instance through the static nThis.
 */
using PrireLin.Extensions;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NuggetsPanel : UIViewBase
{
	/// <summary>
	/// Y offsets used by posList entries.
	/// </summary>
	private const Int32 u_y = -48;
	private const Int32 d_y = -181;
	public PoolViewItem poolNuggetsBt;
	public NuggetBoxBt nTempBoxBt;
	private List<NuggetBoxBt> nBoxBtList = new List<NuggetBoxBt>();
	public UILabel nTimeLab;
	public UISlider nSlider;
    public UILabel processTxt;
    public Transform tipsPlace;
    
	/// <summary>
	/// Only posList.Count is read, in init: its 14 entries form 7 pairs, and pair i/2 stands for
	/// wave i/2. Even entries carry state 0 and odd entries the GET state.
	/// </summary>
	private static List<Tuple<Int32, Int32, Int32>> posList = new List<Tuple<Int32, Int32, Int32>>()
    {
        Tuple<Int32,Int32,Int32>.Create(84,u_y,0),
        Tuple<Int32,Int32,Int32>.Create(208,d_y,(Int32)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_GET),

        Tuple<Int32,Int32,Int32>.Create(284,d_y,0),
        Tuple<Int32,Int32,Int32>.Create(450,d_y,(Int32)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_GET),

        Tuple<Int32,Int32,Int32>.Create(484,u_y,0),
        Tuple<Int32,Int32,Int32>.Create(690,d_y,(Int32)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_GET),

        Tuple<Int32,Int32,Int32>.Create(684,d_y,0),
        Tuple<Int32,Int32,Int32>.Create(930,d_y,(Int32)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_GET),

        Tuple<Int32,Int32,Int32>.Create(884,u_y,0),
        Tuple<Int32,Int32,Int32>.Create(1175,d_y,(Int32)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_GET),

        Tuple<Int32,Int32,Int32>.Create(1084,d_y,0),
        Tuple<Int32,Int32,Int32>.Create(1415,d_y,(Int32)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_GET),

        Tuple<Int32,Int32,Int32>.Create(1284,u_y,0),
        Tuple<Int32,Int32,Int32>.Create(1660,d_y,(Int32)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_GET)
    };
	private static List<Int32> boxPosList = new List<Int32>()
    {
        -318,
        -156,
        1,
        154,
        308
    };
    private Boolean isUpdating = false;
    

    void Start()
    {
        // Static handle to the most recently started panel.
        nThis = this;
    }

    public void UpdatePlane()
    {
        // A refresh already waiting absorbs this call, so rapid claims cause one reload.
        if (isUpdating)
        {
            return;
        }
        isUpdating = true;
        
        StartCoroutine(PlayTime());
    }

    private void OnEnable()
    {
        UpdateSoonPlane();
    }

    public void UpdateSoonPlane()
    {
        // Runs init synchronously, raising the flag only for the duration of the call.
        isUpdating = true;
        // The level comes from mGDGSR.lv, while the texts below come from mDGSSR.
        init(ManagerTemplate<GuildManager>.instance.mGDGSR.lv);
        isUpdating = false;
    }

    IEnumerator PlayTime()
    {
        // Waits one frame, then 3 seconds. If the object is deactivated meanwhile, Unity stops the
        // coroutine and isUpdating stays true until OnEnable's UpdateSoonPlane clears it.
        yield return 0;
        yield return new WaitForSeconds(3.0f);
        init(ManagerTemplate<GuildManager>.instance.mGDGSR.lv);
        isUpdating = false;
    }

    public UILabel nDec;
    public UILabel nDecEx;
    public UITexture nTexture;
    public UIButton nEnter;
    public static NuggetsPanel nThis;

    public void ClickEnterDungeon()
    {
        NetProtocol.DungeonEnterReq req = new NetProtocol.DungeonEnterReq();
        req.dungeon_id = ManagerTemplate<GuildManager>.instance.mDGSSR.dungeon_id;
        req.dungeon_layer = 0;
        Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_FLOOR_ENTER");
        // Marks the nugget entry on the manager after sending the enter notification.
        ManagerTemplate<GuildManager>.instance.isEnterNugget = true;
    }

    public UILabel nOver;
    public UILabel nExEx;
    /// <summary>
    /// level selects which level's dungeon table is shown. Text uses time, wave and max from the
    /// manager's current status.
    /// </summary>
    public void init(int level = 1)
    {
        nTimeLab.text = GuildHallPanel.GetTimeStr(ManagerTemplate<GuildManager>.instance.mDGSSR.time, false);
        Int32 wave = ManagerTemplate<GuildManager>.instance.mDGSSR.wave;
        Int32 max  = ManagerTemplate<GuildManager>.instance.mDGSSR.max;
        nDec.text = "[ffe280]闯关时间：[-]";
        nDec.text += "\n[ffe280]击杀波数：[-]";
        nDec.text += "\n[ffe280]副本规则：";
        nExEx.text = "[00ff00]剩余" + GuildHallPanel.GetTimeStrEx(ManagerTemplate<GuildManager>.instance.mDGSSR.time) + "（总20分钟，每日5点重置）";
        nExEx.text += "\n[00ff00]第[00ff00]" + wave.ToString() + "[-]波（总七波，击杀波次越多奖励越多）";
        
        nDecEx.text = "[b2977c]1.在闯关时间耗尽前，玩家可无限次挑战掘金之路";
        nDecEx.text += "\n2.掘进之路安装波次释放怪物，第3、5、7波为boss关，[00ff00]击杀掉落物品奖励[-]，其他关卡可[00ff00]领取帮贡宝箱奖励[-]";
        nDecEx.text += "\n3.玩家可手动释放怪物，需击杀场景内全部怪物或关卡boss来通关相应波数。";

        // The enter button shows only while waves remain; e.g. wave 7 of max 7 hides it and shows
        // the completed text.
        nEnter.gameObject.SetActive(wave < max);
        if (wave >= max)
        {
            nOver.text = "今日挑战已完成";
        }
        else
        {
            nOver.text = string.Empty;
        }
        nTempBoxBt.gameObject.SetActive(false);
        Int32 iii = 0;
		List<Config.DungeonGuildDungeon> gddDatas = ManagerTemplate<GuildManager>.instance.getLevelNuggetDungeonData(level);
        // iii always equals i/2 at the check, so the loop stops at the first even i with i/2 ==
        // wave. For example, wave 2 stops at i = 4 and loads gddDatas[2].bossStr. If wave is at
        // least max, the table size or 7, the texture is left as it was.
        for (Int32 i = 0; i < posList.Count && iii < gddDatas.Count; ++i, iii=i/2)
        {
            Config.DungeonGuildDungeon dgd = gddDatas[iii];
            if (wave == (i / 2) && i % 2 == 0 && wave < max)
            {
                string strPath = "UI/Texture/Login/" + dgd.bossStr;
                Texture t = Resources.Load(strPath) as Texture;
                nTexture.mainTexture = t;
                break;
            }
        }

        ManagerTemplate<UIManager>.instance.getCloneList<NuggetBoxBt>(nTempBoxBt, nTempBoxBt.gameObject, new Vector3(120, 0, 0), 7, 1, nBoxBtList);
        for (Int32 i = 0; i < nBoxBtList.Count; ++i)
        {
            // Box buttons are numbered from 1 and take gddDatas[i], so gddDatas needs at least as
            // many rows as nBoxBtList.
            nBoxBtList[i].SetInfo(i + 1, gddDatas[i]);
            nBoxBtList[i].gameObject.SetActive(true);
        }

        // The cast avoids integer division; e.g. wave 3 of max 7 gives about 0.43.
        nSlider.value = wave / (Single)max;
       
    }

    public void ClickBoxBt(Config.DungeonGuildAward dga, Int32 state,Int32 id)
    {
        // Any state other than CAN_GET only shows the item tip. CAN_GET sends a claim with process
        // = id and schedules a delayed refresh.
        if (state != (Int32)NetProtocol.GuildRewardStatus.GUILD_REWARD_STATUS_CAN_GET)
        {
			NewNormalTips tips = ManagerTemplate<UIManager>.instance.CreateTips();
			tips.ShowTips(dga.item.type);
        }
        else
        {
            NetProtocol.GuildDungeonGuildRewardReq req = new NetProtocol.GuildDungeonGuildRewardReq();
            req.process = id;
            ProtocolManager.instance.SendMessage((UInt16)NetProtocol.CsCmdID.DUNGEON_GUILD_GUILD_REWARD_get_REQUEST, req);
            UpdatePlane();
        }
    }

    public void ClickNuggetsBt(Int32 type, Config.DungeonGuildDungeon dgd,Int32 state)
    {
        if (type == 1) 
        {
            // A claimable box checks backpack space first, then sends the single reward request
            // keyed by the row's wave number.
            if (state == (int)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_CAN_GET)
            {
                if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
                {
                    TipsManager.ShowTip("背包已满，请及时清理再领取奖励.");
                    return;
                }
                NetProtocol.DungeonGuildSingleRewardReq req = new NetProtocol.DungeonGuildSingleRewardReq();
                req.dungeon_id = dgd.wave;
                ProtocolManager.instance.SendMessage((UInt16)NetProtocol.CsCmdID.DUNGEON_GUILD_SINGLE_REWARD_get_REQUEST, req);
                UpdatePlane();
            }
            else if (state != -1)
            {
				NewNormalTips tips = ManagerTemplate<UIManager>.instance.CreateTips();
				tips.ShowTips(dgd.reward.type);
            }
        }
        else
        {
            if (ManagerTemplate<GuildManager>.instance.mDGSSR.time <= 0)
            {
                TipsManager.ShowTip((int)TipsManager.TIPS_TYPE.MSG_GuildDungeonIsOut);
            }
            // Sends the same enter request as ClickEnterDungeon but leaves isEnterNugget
            // unchanged.
            NetProtocol.DungeonEnterReq req = new NetProtocol.DungeonEnterReq();
            req.dungeon_id = ManagerTemplate<GuildManager>.instance.mDGSSR.dungeon_id;
            req.dungeon_layer = 0;
            Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_FLOOR_ENTER");
        }
    }
}
