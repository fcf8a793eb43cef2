/*
 * Empty class; nothing is sent besides the type.
 */
namespace NetProtocol
{
	public class RandomFightListReq
	{
	}
}
