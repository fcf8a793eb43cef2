using UnityEngine;

/// <summary>
/// Daily login gift panel (UI/Prefab/DailyLoginGift/DailyLoginGiftPanel): its login reward list is a
/// LoginAwardView part, rebuilt when DailyLoginGiftManager gets new data.
/// </summary>
public class DailyLoginGiftView : Panel
{
    public void UpdatePanel()
    {
        UpdatePart<LoginAwardView>();
    }
}
