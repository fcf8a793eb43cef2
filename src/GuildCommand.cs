/*
 * Routes guild requests to GuildProxy by the notification's type string and unpacks the body into
 * the argument each proxy call takes. Senders use NAME as the notification name and put the action
 * in the type. Any type not listed falls to default and is ignored.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;


public class GuildCommand : SimpleCommand
{
    public new static string NAME = "GuildCommand";

    public override void Execute(INotification notification)
    {
        // Fetched on every execution; GuildModule registers this proxy in the same step as the
        // command.
        GuildProxy proxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        var key = notification.Type;
        switch (key)
        {
            case "CREATE_GUILD":
                {
                    // The as-cast turns a non-string body into null instead of throwing.
                    string param = notification.Body as string;
                    proxy.CreateGuild(param);
                    break;
                }
            case "GET_APPLYABLE_GUILD_LIST":
                {
                    // Direct unboxing casts: the body must be exactly a boxed int here and a boxed
                    // long for APPLY_ENTER_GUILD, e.g. a boxed int sent to APPLY_ENTER_GUILD
                    // throws InvalidCastException.
                    int index = (int)notification.Body;
                    proxy.GetApplyableGuildList(index);
                    break;
                }
            case "APPLY_ENTER_GUILD":
                {
                    long id = (long)notification.Body;
                    proxy.ApplyEnterGuild(id);
                    break;
                }
            case "EXIT_GUILD":
                {
                    proxy.ExitGuild();
                    break;
                }
            case "EDIT_GUILD_NOTICE":
                {
                    string param = notification.Body as string;
                    proxy.EditGuildNotice(param);
                    break;
                }               
            case "APPLY_REJECT":
                {
                    // The body is passed through untyped, so its expected shape is set by the
                    // proxy method.
                    proxy.ApplyReject(notification.Body);
                    break;
                }
            case "APPLY_PASS":
                {
                    proxy.ApplyPass(notification.Body);
                    break;
                }
            case "APPOINT_PLAYER":
                {
                    proxy.AppointPlayer(notification.Body);
                    break;
                }
            case "CONTRIBUTE_TO_GUILD":
                {
                    // Must be a boxed int, as with the list index above.
                    int gold = (int)notification.Body;
                    proxy.Contribute(gold);
                    break;
                }
			case "UPGRADE_GUILD":
				{
					// Body passed through untyped, like the apply and appoint cases.
					proxy.UpgradeGuild(notification.Body);
					break;
				}
            case "GUILD_DONATE":
                {
                    // The body must be a DonateOBJ, or the cast throws.
                    DonateOBJ d = (DonateOBJ)notification.Body;
                    proxy.Donate(d);
                }
                break;
            case "GET_GUILD_DONATE_LOG":
                {
                    proxy.GetDonateLogList();
                    break;
                }
            case "GET_GUILD_EVENT_LOG":
                {
                    proxy.GetEventLogList();
                    break;
                }
            case "GET_MANOR_LIST_INFO":
                {
                    // The caller supplies a callback that receives the manor info response
                    // directly, instead of waiting for a notification.
                    Action<NetProtocol.GuildManorInfoResp> callback = (Action<NetProtocol.GuildManorInfoResp>)notification.Body;
                    proxy.GetManorListInfo(callback);
                    break;
                }
            case "APPLY_AREA_FIGHT":
                {
                    // The body must be an ApplyFightAreaObj describing the area request.
                    ApplyFightAreaObj f = (ApplyFightAreaObj)notification.Body;
                    proxy.ApplyFightArea(f);
                    break;
                }
            case "GOTO_GUILD_AREA":
                {
                    proxy.GotoGuildArea();
                    break;
                }
            case "GET_GUILD_AREA_GIFT":
                {
                    proxy.GetGuildAreaGift();
                    break;
                }
            case "GET_GUILD_AREA_BOSS":
                {
                    proxy.GetGuildAreaBoss();
                    break;
                }
            case "GUILD_PETITION_PLAYER":
                {
                    // Petition, petition completion and auto-apply all hand the raw body to the
                    // proxy.
                    proxy.GuildPetition(notification.Body);
                    break;
                }
            case "GUILD_PETITION_COMP":
                {
                    proxy.GuildPetitionComp(notification.Body);
                    break;
                }
            case "GUILD_AUTO_APPLY":
                {
                    proxy.GuildAutoApply(notification.Body);
                }
                break;
            default:
                break;
        }
    }
}
