/// <summary>
/// Panel levels for UIManager.ShowUIPanel; Max is its default, which shows at once.
/// </summary>
public static class UIDepth
{
	public const int Max = 100;
}
