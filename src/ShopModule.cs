/*
 * Registers the shop proxy, mediator and command with the facade on start and removes each by name
 * on dispose. ShopCommand relies on the proxy being registered.
 */
using UnityEngine;
using PureMVC.Patterns;

using PrireLin.Managers.Helper;
using NetProtocol;
using PureMVC.Interfaces;

public class ShopModule : BaseModule
{
	public ShopModule() : base( null )
	{ 
		
	}
	
	protected override void _Start(  )
	{
		facade.RegisterProxy( new ShopProxy() );	
		facade.RegisterMediator(new ShopMediator(_data));
		facade.RegisterCommand(ShopCommand.NAME, typeof(ShopCommand));
		
	}
	
	protected override void _Dispose( )
	{
		
		facade.RemoveProxy(ShopProxy.NAME);
		
		facade.RemoveMediator(ShopMediator.NAME);	
		
		facade.RemoveCommand(ShopCommand.NAME);
	}
}
