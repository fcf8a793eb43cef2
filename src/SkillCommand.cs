/*
 * Dispatches skill notifications by their Type string to the matching SkillProxy request method
 * and passes the body through unchanged. Unknown types are ignored.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Config;

public class SkillCommand : SimpleCommand {
    public static string NAME = "SkillCommand";

    public override void Execute(PureMVC.Interfaces.INotification notification) {
        // The proxy is fetched on each Execute and must be registered under SkillProxy.NAME,
        // because a failed cast yields null and the call would throw.
        SkillProxy skillproxy = Facade.RetrieveProxy(SkillProxy.NAME) as SkillProxy;
        string type = notification.Type;
        switch (type)
        {
            case "SKILL_LIST":
                skillproxy.getSkillList(notification.Body);
                break;
            case "EQUIP_SKILL":
                skillproxy.equipSkill(notification.Body);
                break;
            case "SKILL_UP_LV":
                skillproxy.upSkillLV(notification.Body);
                break;
            case "SKILL_UP_STAGE":
                skillproxy.upSkillStage(notification.Body);
                break;
            case "SKILL_ACTIVE":
                skillproxy.activeSkill(notification.Body);
                break;
            default:
                break;
        }
      
    }
}
