/*
 * PureMVC command that fetches TipsProxy on every notification; its switch on notification type
 * has only an empty default branch.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class TipsCommand : SimpleCommand
{
    public new static string NAME = "TipsCommand";

    public override void Execute(INotification notification)
    {
        TipsProxy proxy = Facade.RetrieveProxy(TipsProxy.NAME) as TipsProxy;
        switch (notification.Type)
        {
            default:
                break;
        }
    }
}
