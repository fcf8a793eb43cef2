/// <summary>
/// Notification name and type strings for camp war, each equal to its constant name. CampWarCommand
/// compares against literal copies of the request values, so changing one here breaks that match.
/// </summary>
public class CampWarNotes
{
    public const string CAMPWAR_SHOW_PANEL = "CAMPWAR_SHOW_PANEL";
    public const string CAMPWAR_RESET_PANEL = "CAMPWAR_RESET_PANEL";
    public const string CAMPWAR_APPLY_REQ = "CAMPWAR_APPLY_REQ";
    public const string CAMPWAR_APPLY_DONE = "CAMPWAR_APPLY_DONE";
    public const string CAMPWAR_APPLY_SUCCESS = "CAMPWAR_APPLY_SUCCESS";
    public const string CAMPWAR_JOIN_NOITCE_COME = "CAMPWAR_JOIN_NOITCE_COME";

    public const string CAMPWAR_JOIN_REQ = "CAMPWAR_JOIN_REQ";
    public const string MONSTATR_ATTACK_SCENCE_REQ = "MONSTATR_ATTACK_SCENCE_REQ";
    public const string CAMPWAR_ROB_FLAG_REQ = "CAMPWAR_ROB_FLAG_REQ";
    public const string CAMPWAR_SENT_REQ = "CAMPWAR_SENT_REQ";
}
