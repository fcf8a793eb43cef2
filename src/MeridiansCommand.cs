/*
 * PureMVC command that routes each notification type to the matching MeridiansProxy request. Only
 * the open-practice and practice requests pass the notification body on, and unknown types do
 * nothing.
 */
using UnityEngine;
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
using PrireLin.Managers;

public class MeridiansCommand : SimpleCommand {

	public static string NAME = "MeridiansCommand";

	override public void Execute(INotification notification)
	{
		var proxy = (Facade.RetrieveProxy(MeridiansProxy.NAME) as MeridiansProxy);
        switch (notification.Type)
		{
			case "MERIDIANS_UP_MERIDIANS":
				proxy.reqUpMeridians();
				break;
			case "MERIDIANS_REQ_PRACTICE_INFO":
				proxy.reqPracticeInfo();
				break;
			case "MERIDIANS_REQ_OPEN_PRACTICE":
				proxy.reqOpenPractice(notification.Body);
				break;
			case "MERIDIANS_REQ_PRACTICE":
				proxy.reqPractice(notification.Body);
				break;
		}
	}
	
}
