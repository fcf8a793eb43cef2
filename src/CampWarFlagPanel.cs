/*
 * Panel with a rob-flag button and a close button. Rob flag sends the CAMPWAR_ROB_FLAG_REQ type
 * through CampWarCommand, which has CampWarProxy send the request, and the proxy closes this panel
 * when the reply's status is 1.
 */
using UnityEngine;

using com.game;
using com.game.utils;
using com.game.Public.Message;
using com.game.data;
using com.game.module.effect;

using PureMVC.Core;
using PureMVC.Interfaces;
using PureMVC.Patterns;

using com.game.vo;

public class CampWarFlagPanel : Panel
{
    public UIButton btnRobFlag;
    public UIButton btnClose;



    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnRobFlag).onClick = OnClickbtnRobFlg;
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
    }
    void OnClickbtnClose(GameObject go)
    {
        UIManager.instance.CloseUIPanel("UI/Prefab/CampWar/CampWarFlagPanel");
    }
    void OnClickbtnRobFlg(GameObject go)
    {
        Facade.Instance.SendNotification(CampWarCommand.NAME, null, CampWarNotes.CAMPWAR_ROB_FLAG_REQ);

    }

}
