/*
 * Turns camp war notifications into CampWarProxy calls. Execute fetches the registered proxy on
 * each run and switches on the notification's type string, not its name. It then calls apply,
 * join, rob flag, send or enter main city, and any other type is ignored.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;

using com.game.module.ManagerCenter;
using com.game.module.map;

using PrireLin.Managers;
using PrireLin.Managers.Helper;

public class CampWarCommand : SimpleCommand
{
      public static string NAME = "CampWarCommand";
    public override void Execute(INotification notification)
    {
        CampWarProxy mCampWarProxy = Facade.RetrieveProxy(CampWarProxy.NAME) as CampWarProxy;

        switch (notification.Type)
        {
            case "CAMPWAR_APPLY_REQ":
                mCampWarProxy.ApplyCampWar();
                break;
            case "CAMPWAR_JOIN_REQ":
                mCampWarProxy.EnterCampWar();
                break;
            case "CAMPWAR_ROB_FLAG_REQ":
                mCampWarProxy.RobFlag();
                break;
            case "CAMPWAR_SENT_REQ":
                mCampWarProxy.SentCampWar();
                break;
            case "MONSTATR_ATTACK_SCENCE_REQ":
                mCampWarProxy.EnterMainCity();
                break;
        }
    }

}
