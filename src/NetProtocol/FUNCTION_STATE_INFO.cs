// The state of an opened function (PanelId.status): 1 usable, 2 not (FunctionUnit.CheckCanUse).
namespace NetProtocol
{
	public enum FUNCTION_STATE_INFO { FUNCTION_STATE_INFO_UNLOCKED = 1, FUNCTION_STATE_INFO_LOCKED = 2 }
}
