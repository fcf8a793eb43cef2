/*
 * Empty message; it declares no fields at all.
 */
namespace NetProtocol
{
	public class GoodsGetGuildMedalReq
	{
	}
}
