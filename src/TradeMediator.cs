/*
 * Updates the open trade panel when trade or backpack-sort notifications arrive. Each handler
 * looks the panel up through UIManager by its prefab path and calls one panel method: showing the
 * lock button, adding goods, or re-marking the backpack after a sort.
 */
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using com.game.utils;

using PrireLin.Managers.Helper;

using com.game;
using NetProtocol;
using System.Collections;
using com.game.data;
using Config;
using Holder;
using HotFixBridge;
using com.game.utils.timer;
using ModuleCommand;
using com.game.module.task;
using com.game.module.core;
using com.game.module.map;

/// <summary>
/// Listens for TRADE_SHOW_NAME, but that case does nothing, so SetName and CancelItem are never
/// reached from HandleNotification.
/// </summary>
public class TradeMediator : Mediator
{
    public static string NAME = "TradeMediator";
    private TradeScene _scene;
    public TradeMediator(object data) : base(NAME)
    {

    }
    /// <summary>
    /// Only these four names reach HandleNotification; TradeNotes constants used as TradeCommand
    /// types are not listed here.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> plist = new List<string>();
        plist.Add(TradeNotes.TRADE_SHOW_NAME);
        plist.Add(TradeNotes.TRADE_ENTER_LOCK);
        plist.Add(TradeNotes.TRADE_ADD_ITEM);
        plist.Add(TradeNotes.BACKPACK_TRADE_REPOSITION);
        return plist;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case TradeNotes.TRADE_ENTER_LOCK:
                ShowEnterLock();
                break;
            case TradeNotes.TRADE_ADD_ITEM:
                // The body is cast directly, so whoever sends TRADE_ADD_ITEM must send a
                // TransactionRefreshGoodsResp.
                AddItem ((TransactionRefreshGoodsResp)notification.Body);
                break;
            case TradeNotes.TRADE_SHOW_NAME:
                break;
            case TradeNotes.BACKPACK_TRADE_REPOSITION:
                onPackReposition();
                break;
        }
    }
    private void onPackReposition()
    {
       // Unlike the other handlers, this one calls the panel without a null check.
       TradePalne tt=(TradePalne)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Trade/TradePanel");
       tt.remarkPack();
    }
    private void SetName(TransactionLinkResp res)
    {
        TradePalne tt=(TradePalne)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Trade/TradePanel");
        // The null check skips the update when UIManager returns no panel for this path.
        if(tt!=null)
        {
            tt.setTradeName(res.name2,res.name1);
        }
    }

    private void ShowEnterLock()
    {
        TradePalne tt=(TradePalne)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Trade/TradePanel");
        if(tt!=null)
        {
           tt.showEnterBt();
        }
    }
    private void AddItem(TransactionRefreshGoodsResp tem)
    {
        TradePalne tt=(TradePalne)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Trade/TradePanel");
        if(tt!=null)
        {
            tt.AddIcon(tem );
        }
    }
	
    private void CancelItem(TransactionGoods tem)
    {
        TradePalne tt=(TradePalne)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Trade/TradePanel");
        if(tt!=null)
        {
            tt.CanceItem(tem);    
        }
    }

    public override void OnRegister()
    {

    }

    public override void OnRemove()
    {

    }
}
