/*
 * Handles the module lifecycle for daily activity and for cross-server battle. _Start registers a
 * proxy, a mediator and a command for each feature with the facade. _Dispose removes the same six
 * entries by their NAME fields, so every name registered on start is freed on dispose.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DailyActivityModule : PrireLin.Managers.Helper.BaseModule
	{
		public DailyActivityModule() : base(null) { }
		
		protected override void _Start(){
			facade.RegisterProxy(new DailyActivityProxy ());
			facade.RegisterMediator(new DailyActivityMediator (_data));
			facade.RegisterCommand(DailyActivityCommand.NAME, typeof(DailyActivityCommand));

            facade.RegisterProxy(new CrossServiceBatlleProxy());
            facade.RegisterMediator(new CrossServiceBatlleMediator(_data));
            facade.RegisterCommand(CrossServiceBatlleCommand.NAME, typeof(CrossServiceBatlleCommand));
        }
		
		protected override void _Dispose()
		{
			facade.RemoveProxy (DailyActivityProxy.NAME);
			facade.RemoveMediator (DailyActivityMediator.NAME);
			facade.RemoveCommand (DailyActivityCommand.NAME);

            facade.RemoveProxy(CrossServiceBatlleProxy.NAME);
            facade.RemoveMediator(CrossServiceBatlleMediator.NAME);
            facade.RemoveCommand(CrossServiceBatlleCommand.NAME);
        }
	}
