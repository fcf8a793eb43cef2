/// <summary>
/// Notification names and request types shared by the rare-wear mediator, view and command.
/// </summary>
public class RareWearNotes
{
    public const string RARE_WEAR_CLICK_ITEM = "RARE_WEAR_CLICK_ITEM";
    public const string RARE_WEAR_INFO_REQ = "RARE_WEAR_INFO_REQ";
    public const string RARE_WEAR_PRATICE_REQ = "RARE_WEAR_PRATICE_REQ";
    public const string RARE_WEAR_SUIPI_COMP = "RARE_WEAR_SUIPI_COMP";
}
