// The functions (panels) the server opens for the player, written from their callers
// (PlayerManager, FunctionUnit, FunctionOpenController, UIManager): public fields in wire order.
using PrireLin.Net.Protocol;

namespace NetProtocol
{
	/// <summary>
	/// One function the server has opened: its id (FunctionHider.FunctionModule), its state and
	/// whether its button is highlighted (effect 1).
	/// </summary>
	public class PanelId
	{
		public byte id;
		public byte status;
		public byte effect;
	}

	/// <summary>
	/// The opened functions: the whole list first, then each function as it opens.
	/// </summary>
	public class PanelOpenResp
	{
		public PanelId[] panel_ids;
	}

	[Cmd(31001, typeof(PanelOpenResp))]
	class PanelOpenRespCommand : Command { }
}
