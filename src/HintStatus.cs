/// <summary>
/// What a button's hint (red point) shows, in the red point codes its ButtonHint reads: a new item
/// or a lingering hint shows it, none or disabled hides it.
/// </summary>
public static class HintStatus
{
    public const int hint_new_item = RedPointStatus.SHOW;
    public const int LINGER = RedPointStatus.SHOW;
    public const int hint_none = RedPointStatus.HIDE;
    public const int DISABLE = RedPointStatus.HIDE;
}
