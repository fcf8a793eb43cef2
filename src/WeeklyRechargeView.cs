/// <summary>
/// The weekly top-up page of the top-up activity panel (LastActivityComPanel's tab for
/// UI/Prefab/LastActivity/WeeklyRechargeView, shown once the week's rank record 20032 came).
/// Written from its callers, which only make it from that path; nothing in the code reads the
/// week's record for it, so it shows nothing of its own.
/// </summary>
public class WeeklyRechargeView : UIViewBase
{
}
