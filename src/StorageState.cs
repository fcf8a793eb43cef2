/// <summary>
/// State of a one-key sell toggle as QuickShopPage sends it: 1 ticked (into the sell area), 0 not.
/// </summary>
public enum StorageState
{
	SELL_STORATE = 1,
}
