/*
 * Routes every dungeon request to the registered DungeonsProxy and does nothing else itself.
 * Senders call SendNotification with this command's NAME as the name, a request object or int as
 * the body, and a DungeonsNotes constant as the type, so the type string picks the action. Each
 * case hands the body to one proxy method. The proxy is looked up on every execution, so
 * DungeonsModule must register the proxy before any of these notifications are sent.
 */
using System;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;

using NetProtocol;

public class DungeonsCommand : SimpleCommand
{
    /// <summary>
    /// Key under which DungeonsModule registers this command and under which every sender in these
    /// files addresses it.
    /// </summary>
    public static new string NAME = "DungeonsCommand";
    public override void Execute(INotification notification)
    {
        // Looked up on each call rather than cached. If no proxy is registered under this name,
        // the `as` gives null and the first proxy call throws NullReferenceException.
        DungeonsProxy proxy = Facade.RetrieveProxy(DungeonsProxy.NAME) as DungeonsProxy;
        // Dispatch uses notification.Type, not Name, because Name is always this command's NAME. A
        // type that matches no case is ignored silently.
        switch (notification.Type)
        {
            case DungeonsNotes.DUNGEONS_FLOOR_ENTER:
                // The `as` casts here and on the next case pass null to the proxy when the body is
                // of the wrong type. The direct casts in later cases throw InvalidCastException
                // instead.
                proxy.EnterFloorDungeons(notification.Body as NetProtocol.DungeonEnterReq);
                break;
            case DungeonsNotes.DUNGEONS_ENTER:
                        proxy.EnterDungeons(notification.Body as string);
                        break;
            case DungeonsNotes.DUNGEONS_QUIT:
                proxy.QuitDungeons();
                break;
            case DungeonsNotes.DUNGEONS_ENTER_NEXT_CHONGLOU:
                proxy.EnterNextChonglou();
                break;
            case DungeonsNotes.DUNGEONS_RequestLatestAllInfo:
                proxy.GetAllDungeonsInfo();
                break;
            
            case DungeonsNotes.DUNGEONS_RequestChapterAwareInfo:
                proxy.GetDungeonsChapterAwardInfo((NetProtocol.DungeonMainLineAwardReq)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_FLOOR_SHAOTANGBEGIN:
                proxy.ShaoTangBegin();
                break;
            case DungeonsNotes.DUNGEONS_FLOOR_SHAOTANGEND:
                proxy.ShaoTangEnd();
                break;
            case DungeonsNotes.DUNGEONS_FLOOR_RESET:
                proxy.ResetFloor();
                break;
            case DungeonsNotes.DUNGEONS_TRANS:
                proxy.DungeonTrans((NetProtocol.DungeonMainLineTransferReq)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_SHAODANG:
                proxy.ShaoDangDungeon((NetProtocol.DungeonMainLineOneKeyReq)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_BUF:
                // Reached from FloorScenceView's two inspire buttons, which send a
                // DungeonChonglouBuffReq with type 1 or type 2.
                proxy.AddBuf((DungeonChonglouBuffReq)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_VIP_RESET_FLOOR:
                proxy.ResetFloorVip();
                break;
            case DungeonsNotes.DUNGEONS_BUY_STA:
                proxy.BuySta();
                break;
            case DungeonsNotes.DUNGEONS_RESET_MAIN:
                // Unboxing to int throws if the body is null or is not a boxed int. The same holds
                // for the other int cases below.
                proxy.ResetMainCiShu((int)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_LUEDUO:
                proxy.LueDuo((int)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_DETAIL:
                proxy.SentDetail((NetProtocol.GetPracticePlayerDetailReq)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_PRACTICEINFO:
                proxy.SentPracticeInfo((int)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_ZHANLIN:
                proxy.SentZhanLin((int)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_BUYCD:
                proxy.SentBuyCD();
                break;
            case DungeonsNotes.DUNGEONS_BUYTIMECE:
                proxy.SentBuyTimece();
                break;
            case DungeonsNotes.DUNGEONS_FIRSTREARD:
                proxy.SentFirstReward((NetProtocol.DungeonFirstPassAwardReq)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_BOSSHOME_ENTER:
                proxy.SentEnterBossHome((NetProtocol.DungeonMainLineTransferBossReq)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_BOSSHOME_LEAVE:
                proxy.SentLeaveBossHome();
                break;
            case DungeonsNotes.DUNGEONS_BOSSNUMEX:
                proxy.SentBossNumEX((NetProtocol.MapBossCountReq)notification.Body);
                break;
            case DungeonsNotes.DUNGEONS_EXPREARD:
                proxy.SentExpReward();
                break;

            
            // The encounter, golden-mine and PK cases pass the body through as an untyped object,
            // so the proxy method is left to interpret it.
            case DungeonsNotes.ENCOUNTER_GET_PAGE:
                proxy.GetEncounterPage(notification.Body);
                break;
            case DungeonsNotes.ENCOUNTER_ENTER_REQ:
                proxy.EnterEncounter(notification.Body);
                break;
            case DungeonsNotes.ENCOUNTER_BUY_REQ:
                proxy.BuyEncounterEnergy(notification.Body);
                break;

            case DungeonsNotes.ENCOUNTER_RESPONSE_HELP_REQ:
                proxy.ResponseEncounterHelp(notification.Body);
                break;

            case DungeonsNotes.ENTER_GOLDEN_MINE:
                proxy.ResponseGoldenMineHelp(notification.Body);
                break;

            case DungeonsNotes.ENTER_PK:
                proxy.EnterPkHelp(notification.Body);
                break;
        }
    }
}
