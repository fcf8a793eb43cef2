using Config;

/// <summary>
/// Mall types as ConfigGroup.MALL_TYPE_* numbers them (MallManager.GetData, MallDialog.Open).
/// </summary>
public static class MallType
{
	public const int BINDGOLD_STORE = ConfigGroup.MALL_TYPE_GOLD_BIND;
	public const int WZ_SHOP_ARENA = ConfigGroup.MALL_TYPE_CLASH_SHOP;
}
