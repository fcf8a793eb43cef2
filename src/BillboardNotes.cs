/// <summary>
/// Holds the notification type string that BillboardCommand switches on for rank requests.
/// </summary>
public class BillboardNotes
{
    public const string BILLBOARD_RANK = "BILLBOARD_RANK";
}
