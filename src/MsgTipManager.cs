/// <summary>
/// Tip ids shown through TipsManager.ShowTip.
/// </summary>
public class MsgTipManager
{
	public static class MSGCode
	{
		// src/ gives no value: first in declaration order.
		public const int GEM_BACKPACK_FULL = 0;
	}
}
