/*
 * Mediator registered for the newbie guide; it declares no notification interests, so
 * HandleNotification receives nothing, and its register and remove hooks are empty.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

using PrireLin;

public class NewbieGuideMediator : Mediator
{
	public static string NAME = "NewbieGuideMediator";
	public NewbieGuideMediator(object data) : base(NAME)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		return list;
	}
	
	private NewbieGuideScene _scene;
	private NewbieGuideView _UI;
	
	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			default:
                break;

		} // switch
	}

	public override void OnRegister()
	{
	}

    public override void OnRemove()
	{
	}
} // class
