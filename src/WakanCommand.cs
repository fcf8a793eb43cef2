using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Wakan组件总管理
/// </summary>

public class WakanCommand : SimpleCommand
{
	public static new string NAME = "WakanCommand";
	
	/// <summary>
	/// Only WAKAN_ReQ_upgrade as the notification type does anything; every other type is ignored.
	/// </summary>
	public override void Execute (INotification notification)
	{
		WakanProxy dataProxy = Facade.RetrieveProxy (WakanProxy.NAME) as WakanProxy;

		switch (notification.Type)
		{

		case WakanNotes.WAKAN_ReQ_upgrade:
			//apply upgrade for next LV by request
			dataProxy.Request_Wakan_Upgrade();
			break;
		default:

			break;
		}
	}
}
