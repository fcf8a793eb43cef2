/*
 * Registered mediator with no behaviour. It lists no notification interests, its handler has only
 * a default case, its constructor ignores the data argument, and its register and remove hooks are
 * empty.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;
using NetProtocol;

public class ShopMediator : Mediator
{
	public static string NAME = "ShopMediator";

	private ShopScene _scene;
	private ShopView _UI;
	
	public ShopMediator( object data ) : base(NAME)
	{
		

	}
	
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>( );
	}
	
	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
			default:
				break;
		}
	}
	
	public override void OnRegister()
	{
		
	}
	
	public override void OnRemove( )
	{
		
	}
}
