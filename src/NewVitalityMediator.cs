/*
 * Mediator for daily liveness: constructing it already requests fresh data through
 * NewVitalityCommand, and when NEW_VITALITY_SHOW_PANEL arrives it asks the task panel to show,
 * passing "1" as the body.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;

public class NewVitalityMediator : Mediator
{
	public static string NAME = "NewVitalityMediator";

	public NewVitalityMediator(object DataManager) : base(NAME)
	{
		//请求日常活跃数据
		this.SendNotification(NewVitalityCommand.NAME, null, "NEW_VITALITY_PANEL");
	}

	/// <summary>
	/// Only this name is registered, so the facade delivers no other notification to
	/// HandleNotification.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		List<string> notificationList = new List<string>();
		notificationList.Add("NEW_VITALITY_SHOW_PANEL");
		return notificationList;
	}
	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
            case "NEW_VITALITY_SHOW_PANEL":
				vitalityShowPanel();
                break;
			case "VITALITY_PANEL_REFRESH":
				break;
		}
	}


	private void RefreshPanel()
	{
	}


    private void vitalityShowPanel()
    {
		this.SendNotification("SHOW_TASK_PANEL", "1");
    }
}
