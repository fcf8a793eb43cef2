/*
 * Empty class; no fields travel with this message at all.
 */
namespace NetProtocol
{
	public class EnterManorReq
	{
	}
}
