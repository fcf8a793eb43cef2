/*
 * Sends each RareWearCommand notification to the RareWearProxy by its type string, either as an
 * info request or a practice request. Any other type does nothing.
 */
using System;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using NetProtocol;
using Config;

public class RareWearCommand : SimpleCommand 
{
    public static string NAME = "RareWearCommand"; 
        
    public override void Execute (INotification notification)
	{
        RareWearProxy data = Facade.RetrieveProxy(RareWearProxy.NAME) as RareWearProxy;
        switch (notification.Type)
        {
            case "RARE_WEAR_INFO_REQ":
                {
                    data.RareWearInfoReQ();
                }
                break;
            case "RARE_WEAR_PRATICE_REQ":
                {
                    data.PracticeRareWear();
                }
                break;
        }
	}
}
