/*
 * Runs medal requests: it fetches MedalProxy and, switching on the notification's Type rather than
 * its Name, sends either a medal fetch request or an upgrade request.
 */
using System;

using PureMVC.Interfaces;

using PureMVC.Patterns;

public class MedalCommand : SimpleCommand
{
    public static string NAME = "MedalCommand";

    public override void Execute(INotification notification)
    {
        MedalProxy proxy = this.Facade.RetrieveProxy(MedalProxy.NAME) as MedalProxy;

        switch (notification.Type)
        {
            case MedalNotes.GET_MEDAL_REQ:
                {
                    proxy.GetMedalReq();
                }
                break;

            case MedalNotes.UPGRADE_MEDAL_REQ:
                {
                    // Body must hold a boxed long; unboxing throws on null or any other type.
                    proxy.UpgradeMedalReq((long)notification.Body);
                }
                break;
        }
    }
}
