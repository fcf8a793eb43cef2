/*
 * Registers the Myth proxy, mediator and command with the facade on start, and removes the same
 * three by name on dispose.
 */
using UnityEngine;

using PrireLin.Managers;
using PrireLin.Managers.Helper;
using PureMVC.Interfaces;
using PureMVC.Patterns;

using NetProtocol;

public class MythModule : BaseModule {
	public MythModule () : base (null)
	{
	}

	//module中所有的指令proxies等集中注册
	protected override void _Start ()
	{
		facade.RegisterProxy (new MythProxy ());
		facade.RegisterMediator (new MythMediator (_data));
		facade.RegisterCommand (MythCommand.NAME , typeof (MythCommand));
	}
	
	protected override void _Dispose ()
	{
		facade.RemoveProxy (MythProxy.NAME);
		facade.RemoveMediator (MythMediator.NAME);
		facade.RemoveCommand (MythCommand.NAME);
	}
}
