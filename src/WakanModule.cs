/*
 * On module start, registers the Wakan proxy, mediator and command with the facade. On dispose,
 * removes them by their NAME constants, which must match the names the classes register under.
 */
using PrireLin.Managers.Helper;

/// <summary>
/// Wakan模块管理
/// </summary>
public class WakanModule : BaseModule
{
	public WakanModule () : base(null)
	{
		// 类实例化后，框架还不能进行消息发送。不能在这里发送注册消息
	}
	
	protected override void _Start ()
	{
		// 在模块打开后，注册
		facade.RegisterProxy (new WakanProxy ());
		
		facade.RegisterMediator (new WakanMediator (_data));
		
		facade.RegisterCommand (WakanCommand.NAME, typeof(WakanCommand));
	}
	
	protected override void _Dispose ()
	{
		facade.RemoveProxy (WakanProxy.NAME);
		
		facade.RemoveMediator (WakanMediator.NAME);
		
		facade.RemoveCommand (WakanCommand.NAME);
	}
}
