namespace NetProtocol
{
	/// <summary>
	/// Sorts one container: 0 equipment, 1 material, 2 crystal, 3 home storage.
	/// </summary>
	public class GoodsSortReq
	{
		// 0装备背包 1材料背包 2结晶背包 3宅邸仓库
		public byte location;
	}
}
