/*
 * PureMVC proxy registered under the name "DungeonsProxy" that turns dungeon, boss home, practice
 * and encounter actions into server messages. Each method sends one message through
 * ProtocolManager, with an ENetProtocol opcode cast to short and either a request object or null
 * as the body. It keeps no state of its own, and none of its methods returns a result.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

using NetProtocol;
using Config;

using PrireLin.Managers;

using UnityEngine;
public class DungeonsProxy : Proxy
{
    
    /// <summary>
    /// Hides the base field with new; this value is passed to the base constructor as the proxy
    /// name.
    /// </summary>
    public static new string NAME = "DungeonsProxy";

    public DungeonsProxy() : base(NAME)
    {
    }

    internal void QuitDungeons()
    {
        // Quitting sends only the opcode, with no body.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_DUNGEON_QUIT, null);
    }

    internal void EnterDungeons(string dungeonID)
    {
        DungeonEnterReq body = new DungeonEnterReq();
        // The id arrives as a string and is parsed here, so a non-numeric id throws
        // FormatException before anything is sent. The layer is always 3.
        body.dungeon_id = int.Parse(dungeonID);
        body.dungeon_layer = 3;
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_ENTER, body);
    }

    internal void EnterNextChonglou()
    {
        // Sends an empty request object rather than null, unlike the other calls that have no
        // body.
        EnterNextChonglouReq body = new EnterNextChonglouReq();
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_ENTER_NEXT, body);
    }

    internal void GetAllDungeonsInfo()
    {
        // Requests all dungeon info with no body.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_GET_ALL_INFO, null);
    }

    internal void GetDungeonsChapterAwardInfo(DungeonMainLineAwardReq rqe)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_MAINLINE_GET_AWARD, rqe);
    }


    public void EnterFloorDungeons(DungeonEnterReq reg)
    {
        // Unlike EnterDungeons, the caller sets both the dungeon id and the layer in the request.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_ENTER, reg);
    }


    /// <summary>
    /// 进入本层扫荡
    /// </summary>
    public void ShaoTangBegin()
    {
        // Starts the sweep on the current floor with no body; ShaoTangEnd sends the matching stop
        // opcode.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_ENTER_START_TRAOTANG, null);
    }

    /// <summary>
    /// 去下一层
    /// </summary>
    /// <param name="req"></param>
    public void DungeonTrans(DungeonMainLineTransferReq req)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_MAINLINE_TRANSFER, req);
    }

    /// <summary>
    /// 结束扫荡
    /// </summary>
    public void ShaoTangEnd()
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_ENTER_STOP_TRAOTANG, null);
    }

    public void ResetFloorVip()
    {
        // Uses the VIP reset member of ENetProtocol, separate from the opcode ResetFloor sends.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_MAINLINE_VIP_RESET, null);
    }

    public void ResetFloor()
    {
        // Uses the numeric opcode 32011 directly instead of an ENetProtocol member.
        ProtocolManager.instance.SendMessage(32011, null);
    }

    public void ShaoDangDungeon(DungeonMainLineOneKeyReq req)
    {
        // One-key sweep: the caller builds the request and it is sent as is.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_MAINLINE_ONEKEY, req);
    }

    public void AddBuf(DungeonChonglouBuffReq req)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_BUFF_ADD, req);
    }

    public void BuySta()
    {
        // Sends no body, so no amount or count is passed.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_PLAYER_BUY_ENERGY, null);
    }

    public void ResetMainCiShu(int id)
    {
        DungeonMainLineResetReq req = new DungeonMainLineResetReq();
        req.dungeon_id = id;
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_MAINLINE_RESET, req);
    }

    public void SentPracticeInfo(int id)
    {
        GetPracticeInfoReq req = new GetPracticeInfoReq();
        // The id is narrowed to short, so values outside -32768 to 32767 wrap.
        req.para = (short)id;
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_PRACTICE_GET_INFO, req);
    }

    /// <summary>
    /// 挑战据点
    /// </summary>
    /// <param name="id"></param>
    public void SentZhanLin(int id)
    {
        PracticeFightLocReq req = new PracticeFightLocReq();
        req.id = id;
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_PRA_DUNGEON_FIGHT_LOC, req);
    }

    /// <summary>
    /// 领取经验
    /// </summary>
    public void SentExpReward()
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_GET_PRACTICE_EXP, null);
    }

    /// <summary>
    /// 掠夺
    /// </summary>
    /// <param name="id"></param>
    public void LueDuo(int id)
    {
        PracticeRobLocReq req = new PracticeRobLocReq();
        req.id = id;
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_PRACTICE_ROB_LOC, req);
    }

    /// <summary>
    /// 请求玩家详情
    /// </summary>
    /// <param name="req"></param>
    public void SentDetail(GetPracticePlayerDetailReq req)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_PRACTICE_GET_PLAYER_DETAIL, req);
    }

    /// <summary>
    /// 重置cD
    /// </summary>
    public void SentBuyCD()
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_PRACTICE_RESET_FIGHT_TIME, null);
    }

    /// <summary>
    /// 重置据点时间
    /// </summary>
    public void SentBuyTimece()
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_PRACTICE_RESET_MAX_TIME, null);
    }

    /// <summary>
    /// 发首通通关奖励请求
    /// </summary>
    /// <param name="req"></param>
    public void SentFirstReward(DungeonFirstPassAwardReq req)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_FIRST_AWARD, req);
    }

    /// <summary>
    /// 发送进入BOSS之家请求
    /// </summary>
    /// <param name="req"></param>
    public void SentEnterBossHome(DungeonMainLineTransferBossReq req)
    {
        // BossHome and BossHome2 build this same request type for their boss home enter
        // notifications; here it is sent unchanged.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_ENTER_BOSSHOME, req);
    }

    public void SentLeaveBossHome()
    {
        // Leaving the boss home sends the special-complete opcode with no body.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEONS_SPECIAL_COMPLETE, null);
    }

    public void SentBossNumEX(MapBossCountReq req)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_EXPEDITION_BOSS_NUM, req);
    }

    /// <summary>
    /// 奇遇
    /// </summary>
    /// <param name="body"></param>
    public void GetEncounterPage(object body)
    {
        // The encounter methods take an untyped body and pass it on as is, so the caller decides
        // the request type.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_GOLDGOBLIN_INFO, body);
    }

    public void BuyEncounterEnergy(object body)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_GOLDGOBLIN_BUYENERGY, body);
    }

    public void EnterEncounter(object body)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_GOLDGOBLIN_ENTER, body);
    }

    public void ResponseEncounterHelp(object body)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_DUNGEON_GOLDGOBLIN_CANCEL_ONE, body);
    }

    public void ResponseGoldenMineHelp(object body)
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_GOLDDIGGERS_CANCEL_ONE, body);
    }


    /// <summary>
    /// 进入PK战请求
    /// </summary>
    /// <param name="body"></param>
    public void EnterPkHelp(object body)
    {
        // As with the encounter calls, the body is untyped and passed straight through.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_RD_PK_ENTER, body);
    }
}
