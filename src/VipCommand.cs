/*
 * For notification type GET_REWARD, passes the integer body, a VIP level, to VipProxy.GetAward.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class VipCommand : SimpleCommand
{
	public static string NAME = "VipCommand";

	public override void Execute (INotification notification)
	{
		VipProxy dataProxy = Facade.RetrieveProxy (VipProxy.NAME) as VipProxy;
		switch (notification.Type) {
		case VipNotes.GET_REWARD:
			dataProxy.GetAward ((int)notification.Body);
			break;
        }
    }
}
