/*
 * Mediator registered under ReConnectMediator that subscribes to no notifications, so the facade
 * routes nothing to its empty HandleNotification. Its register and remove hooks are also empty.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class ReConnectMediator : Mediator
{
    private ReConnectView _UI;
	public static string NAME = "ReConnectMediator";

    public ReConnectMediator(object data) : base(NAME)
	{

	}

    //返回监听的通知
    public override IList<string> ListNotificationInterests()
	{
		List<string> notifications = new List<string>();

		return notifications;
	}

    //处理通知消息
    public override void HandleNotification(INotification notification)
	{
		switch (notification.Name) 
		{
           
		}
	}

	public override void OnRegister()
	{

	}

	public override void OnRemove()
	{

	}
}
