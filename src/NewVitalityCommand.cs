/*
 * Routes liveness notifications by their Type to the registered NewVitalityProxy, casting the Body
 * to the matching request type; any other Type does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using NetProtocol;

public class NewVitalityCommand : SimpleCommand
{
	public static string NAME = "NewVitalityCommand";
	public override void Execute(INotification notification)
	{
		var pro = Facade.RetrieveProxy(NewVitalityProxy.NAME) as NewVitalityProxy;
		switch (notification.Type)
		{
			case "NEW_VITALITY_PANEL":
				pro.openvitality((PlayerLivenessDataReq)notification.Body);
				break;
			case "NEW_VITALITY_REWARD":
				pro.VitalityReward((PlayerLivenessRewardReq)notification.Body);
				break;
		}
	}
}
