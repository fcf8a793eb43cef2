/*
 * Sends medal requests over the socket and reacts to replies: protocol 15700 fetches medals and
 * 15701 upgrades one medal by id. On registration it listens for both protocol ids, and a status
 * of 0 in either reply sends UPDATE_PANEL so the mediator redraws the panel. Any other status
 * sends nothing.
 */
using ProtoBuf;
using PureMVC.Patterns;
using NetProtocol;
using UnityEngine;
using PrireLin.Ext;
using PrireLin.Managers;
using Config;
using GameMessage;

public class MedalProxy : Proxy
{
    public new static string NAME = "MedalProxy";


    public MedalProxy() : base(NAME) { }

    public override void OnRegister()
    {
        ProtocolManager.instance.AddProtocolListener(15700, OnGetMedalResp);
        ProtocolManager.instance.AddProtocolListener(15701, OnUpgradeResp);
    }

    private void OnGetMedalResp(params object[] args)
    {
        // The reply is read from args[1]; an entry of another type makes getMedalResp null and
        // reading status then throws.
        GoodsGetGuildMedalResp getMedalResp = args[1] as GoodsGetGuildMedalResp;
        if (getMedalResp.status == 0)
        {
            this.SendNotification(MedalNotes.UPDATE_PANEL);
        }
    }

    private void OnUpgradeResp(params object[] args)
    {
        GoodsMedalUpgradeResp getMedalResp = args[1] as GoodsMedalUpgradeResp;
        if (getMedalResp.status == 0)
        {
            this.SendNotification(MedalNotes.UPDATE_PANEL);
        }
    }

    internal void GetMedalReq()
    {
        // The fetch request carries no message body.
        PrireLin.Managers.SocketManager.instance.SendMessage(15700, null);
    }

    internal void UpgradeMedalReq(long medalID)
    {
        // The upgrade request carries only the medal id.
        GoodsMedalUpgradeReq message = new GoodsMedalUpgradeReq();
        message.medal_id = medalID;
        PrireLin.Managers.SocketManager.instance.SendMessage(15701, message);
    }
}
