/*
 * Declares nothing inside; the type alone is the payload.
 */
namespace NetProtocol
{
	public class GodWeaponPracInfoReq
	{
	}
}
