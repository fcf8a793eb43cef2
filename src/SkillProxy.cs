/*
 * Each method hands its body, untouched, to ProtocolManager.instance.SendMessage with one fixed
 * command code, so the method chosen decides the request kind.
 */
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// Sends the skill requests (list, equip, level up, stage up, activate); the answers are read by
/// SkillManager.
/// </summary>
public class SkillProxy : Proxy
{
    /// <summary>
    /// Hides the base Proxy's NAME; the constructor passes this string on as the proxy's name.
    /// </summary>
    public new static string NAME = "SkillProxy";

    public SkillProxy() : base(NAME)
    {
    }

    /// <summary>
    /// No body check happens here; whatever the caller builds, null included, goes out as given.
    /// </summary>
    public void getSkillList(object body)
    {
        ProtocolManager.instance.SendMessage(NetProtocol.CommandCode.GET_SKILL_LIST_REQ, body);
    }

    public void equipSkill(object body)
    {
        ProtocolManager.instance.SendMessage(NetProtocol.CommandCode.LOAD_UNLOAD_SKILL_REQ, body);
    }

    public void upSkillLV(object body)
    {
        ProtocolManager.instance.SendMessage(NetProtocol.CommandCode.UPLV_SKILL_REQ, body);
    }

    public void upSkillStage(object body)
    {
        ProtocolManager.instance.SendMessage(NetProtocol.CommandCode.UPSTAGE_SKILL_REQ, body);
    }

    public void activeSkill(object body)
    {
        ProtocolManager.instance.SendMessage(NetProtocol.CommandCode.ACTIVE_SKILL_REQ, body);
    }
}
