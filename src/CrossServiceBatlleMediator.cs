using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// The cross-server battle's mediator in the daily activity module; the battle view reads its
/// state from CrossServiceBattleManager, so it listens to no notification.
/// </summary>
public class CrossServiceBatlleMediator : Mediator
{
    public new static string NAME = "CrossServiceBatlleMediator";

    public CrossServiceBatlleMediator(object data) : base(NAME)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>();
    }
}
