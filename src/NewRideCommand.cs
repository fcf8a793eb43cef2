/*
 * A PureMVC command run under NAME. It fetches NewRideProxy and routes on the notification's Type,
 * not its Name, to one proxy request method, casting Body to the request type that case expects. A
 * Type not listed in the switch does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using PrireLin.Execution.CSharp;
using PrireLin.Network;

public class NewRideCommand : SimpleCommand
{
    public static string NAME = "NewRideCommand";
    public override void Execute(INotification notification)
    {
        // The proxy is looked up on every execution, so the proxy has to be registered before the
        // command runs.
        NewRideProxy tUILoging  = Facade.RetrieveProxy(NewRideProxy.NAME) as NewRideProxy;

        switch (notification.Type)
        {
            //查看坐骑信息
            case NewRideNotes.MOUNT_GET_INFO:
                tUILoging.rideInfo((NetProtocol.MountGetReq)notification.Body);
                break;
            //上下坐骑意志
            case NewRideNotes.MOUNT_UP_DOWN_WILL:
                tUILoging.rideUpDown_Will((NetProtocol.MountUpDownWillingReq)notification.Body);
                break;
            //上下坐骑现实
            case NewRideNotes.NEW_MOUNT_UP_DOWN_REAL:
                tUILoging.rideUpDown_Real((NetProtocol.MountUpDownRealReq)notification.Body);
                break;
            //坐骑修炼
            case NewRideNotes.MOUNT_PRACTICE:
                tUILoging.rideClickUp((NetProtocol.MountPracticeReq)notification.Body);
                break;
                //坐骑技能信息
            case NewRideNotes.MOUNT_SKILL_SENT:
                tUILoging.rideSkillInfo();
                break;
            case NewRideNotes.MOUNT_SKILL_UP:
                // The body here must be a boxed byte. Unboxing any other type throws
                // InvalidCastException.
                tUILoging.rideSkillUp((byte)notification.Body);
                break;
        }

    }
    
}
