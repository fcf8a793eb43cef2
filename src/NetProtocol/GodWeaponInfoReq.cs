/*
 * Empty request type with no fields to fill.
 */
namespace NetProtocol
{
	public class GodWeaponInfoReq
	{
	}
}
