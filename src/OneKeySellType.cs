/// <summary>
/// The one-key sell toggles, as QuickShopPage numbers them (1 to 3).
/// </summary>
public enum OneKeySellType
{
	WHITE = 1,
	GREEN = 2,
	ALTERNATE = 3,
}
