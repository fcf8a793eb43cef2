/// <summary>
/// Keys of an item's server properties (GoodsPropertyList.key); luck is key 54, as AuctionManager
/// writes it.
/// </summary>
public static class GoodsPropertyKey
{
	public const byte JS_GOODS_LUCK = 54;
}
