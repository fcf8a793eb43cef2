/*
 * Command registered for the newbie guide; Execute looks up NewbieGuideProxy and switches on the
 * notification Type.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using PrireLin;

public class NewbieGuideCommand : SimpleCommand
{
	public static string NAME = "NewbieGuideCommand";
	public override void Execute(INotification notification)
	{
		var proxy = Facade.RetrieveProxy(NewbieGuideProxy.NAME) as NewbieGuideProxy;
		switch (notification.Type)
        {
		}
	}
}
