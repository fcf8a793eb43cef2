/// <summary>
/// The view of the daily rewards module (sign-in, food, codes); its pages are panels of their own.
/// </summary>
public class RewardView : Panel
{
}
