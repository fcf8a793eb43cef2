/*
 * On start, registers the VIP proxy, mediator and command with the facade. On dispose, removes
 * them by the same NAME constants.
 */
using PrireLin.Managers.Helper;

public class VipModule : BaseModule {

	public VipModule () : base(null)
	{
		// 类实例化后，框架还不能进行消息发送。不能在这里发送注册消息

	}

	protected override void _Start ()
	{
		// 在模块打开后，注册
		facade.RegisterProxy (new VipProxy ());
		
		facade.RegisterMediator (new VipMediator (_data));
		
		facade.RegisterCommand (VipCommand.NAME, typeof(VipCommand));
	}

	protected override void _Dispose ()
	{
		facade.RemoveProxy (VipProxy.NAME);
		
		facade.RemoveMediator (VipMediator.NAME);
		
		facade.RemoveCommand (VipCommand.NAME);
	}
}
