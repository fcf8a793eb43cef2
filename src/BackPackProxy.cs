/*
 * Carries backpack actions to the server. Each request method sends one protocol message through
 * ProtocolManager and passes body along as it arrives. OnRegister subscribes to the equip, unequip
 * and sell replies and to the trade panel's item-cancel event. The sell reply becomes
 * BACKPACK_SELL_ITEMS_SUCCESS, and a trade cancel becomes BACKPACK_PUT_TRADE_ITEM_BACK.
 * SendTradItem sends the other way, handing chosen items to the trade panel through EventManager.
 * OnRemove takes off only the event listener.
 */
using UnityEngine;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;

public class BackPackProxy : Proxy
{
    public new static string NAME = "BackPackProxy";
    public BackPackProxy()
        : base(NAME)
    {

    }

    public override void OnRegister()
    {
        base.OnRegister();
        ProtocolManager.instance.AddProtocolListener((int)Protocol.MSG_GOODSEQUIPGOODS_RESP, _OnEquipment);
        ProtocolManager.instance.AddProtocolListener((int)Protocol.MSG_GOODSTAKEOFFGOODS_RESP, _OnUnloadEquipment);
        ProtocolManager.instance.AddProtocolListener((int)Protocol.MSG_GOODSSELLGOODS_RESP, _OnSellItem);
        EventManager.instance.AddEventListener(EventManager.instance, "TRADE_CANCE_ITEM", _OnPlayerCancelItem);
    }

    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "TRADE_CANCE_ITEM", _OnPlayerCancelItem);
    }

    private void _OnPlayerCancelItem(params object[] args)
    {
        // Only the first event argument is forwarded as the notification body; an event raised
        // with no arguments throws IndexOutOfRangeException here.
        SendNotification(BackPackNotes.BACKPACK_PUT_TRADE_ITEM_BACK, args[0]);
    }

    public void getBackpackInfo(object body)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSQRYBAG_REQ, body);
    }

    public void getEquipmentInfo(object body)
    {
        // Sends the same bag-query message as getBackpackInfo.
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSQRYBAG_REQ, body);
    }

    public void Equip(object body)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSEQUIPGOODS_REQ, body);
    }
    private void _OnEquipment(params object[] args)
    { 
    }

    public void UnloadEquipment(object body)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSTAKEOFFGOODS_REQ, body);
    }

    private void _OnUnloadEquipment(params object[] args)
    {
    }

    public void ArrangeBackPack(object body)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSARRANGEPACKAGE_REQ, body);
    }

    private void _OnSellItem(params object[] args)
    { 
       // args[0] is a status and args[1] the reply. Only status 0 leads to reading the reply, and
       // only resp.status 1 counts as a sale. If args[1] is not a GoodsSellGoodsResp, the as-cast
       // gives null and reading resp.status throws.
       int status = (int)args[0];
       if (status == 0)
       {
           GoodsSellGoodsResp resp = args[1] as GoodsSellGoodsResp;
           if (resp.status == 1)
           {
               SendNotification(BackPackNotes.BACKPACK_SELL_ITEMS_SUCCESS);
           }
       }

    }

    public void UseItem(object body)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSUSEGOODS_REQ, body);
    }

    public void DestroyItem(object body)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSDELGOODS_REQ, body);
    }

    public void AddItem(object body)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSADDGOODS_REQ, body);
    }

    //通知交易面板准备交易物品
    public void SendTradItem(object body)
    {
        // body is wrapped in a one-element array so trade listeners read it as args[0], the same
        // layout _OnPlayerCancelItem expects for the reverse event.
        EventManager.instance.DispatchEvent(EventManager.instance, "TRADE_CHOOSE_ITEMS", new object[] { body });
    }

    public void SellItems(object body)
    {
        ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODSSELLGOODS_REQ, body);
    }

    public void MoveToWarehouse(object body)
    { 
       ProtocolManager.instance.SendMessage((int)Protocol.MSG_GOODMOVEBAG2REPO_REQ,body);
    }

    public void reqBuyCell(object body)
    { 
       ProtocolManager.instance.SendMessage((int)Protocol.MSG_REPOSITORYEXTEND_REQ,body);
    }
}
