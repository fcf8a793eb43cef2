/*
 * Registers the check-player proxy, mediator and command with the facade on start, and removes all
 * three by their names on dispose.
 */
using UnityEngine;
using PrireLin.Managers.Helper;
using PureMVC.Patterns;


public class CheckPlayerModule : BaseModule
{
	public CheckPlayerModule() : base(null)
	{
		
	}
	
	protected override void _Start()
	{
		facade.RegisterProxy(new CheckPlayerProxy());
		facade.RegisterMediator(new CheckPlayerMediator(_data));
		facade.RegisterCommand(CheckPlayerCommand.NAME, typeof(CheckPlayerCommand));
	}
	
	protected override void _Dispose()
	{
		facade.RemoveProxy(CheckPlayerProxy.NAME);
		facade.RemoveMediator(CheckPlayerMediator.NAME);
		facade.RemoveCommand(CheckPlayerCommand.NAME);
	}
}
