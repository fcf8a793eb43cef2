/*
 * Shows the camp war lords in a list of player snapshot views. Each _Init registers a handler for
 * message 18009 before sending that message, so the reply reaches OnGetLordsInfo, which passes the
 * lords array to SetData. _Dispose removes the handler.
 */
using System.Collections.Generic;
using UnityEngine;
using com.game.vo;
using SmartFoxClientAPI.Data;
using PureMVC.Interfaces;
using com.game;
using PureMVC.Patterns;
using com.game.module.test;


using PrireLin.Managers;
using NetProtocol;

public class CampWarHonorPanel : Panel
{
    public UIButton btnClose;
    public List<CampWarPlayerShotView> PlayerShotList;
        protected override void _Init()
    {
        ProtocolManager.instance.AddProtocolListener(18009, OnGetLordsInfo);
        ProtocolManager.instance.SendMessage(18009, null);
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
    }
    // _Init adds the listener again on each showing.
    protected override void _Dispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(18009, OnGetLordsInfo);
    }
    void OnGetLordsInfo(params object[] args)
    {
        CampBattleLordsResp _resp = args[1] as CampBattleLordsResp;
        SetData(_resp.lords);
    }
    void OnClickbtnClose(GameObject go)
    {
        UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarHonorPanel");
    }
    /// <summary>
    /// Slots are filled in array order, not by each lord's pos field. Slots with no matching entry
    /// get null.
    /// </summary>
    public void SetData(NetProtocol.PosInfo[] lords)
    {
        for (int i = 0; i < PlayerShotList.Count; i++)
        {
            if (lords.Length > i)
            {
                PlayerShotList[i].UpdatePlayerSnapshot(lords[i].info);
            }
            else
            {
                PlayerShotList[i].UpdatePlayerSnapshot(null);
            }
        }
    }
}
