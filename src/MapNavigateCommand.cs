/*
 * PureMVC command registered under NAME; executing it retrieves the map navigation proxy from the
 * facade.
 */
using PureMVC.Interfaces;

using PureMVC.Patterns;

using Config;

public class MapNavigateCommand : SimpleCommand
{
    public static string NAME = "MapNavigateCommand";

    public override void Execute(INotification notification)
    {
        MapNavigateProxy proxy = this.Facade.RetrieveProxy(MapNavigateProxy.NAME) as MapNavigateProxy;
    }
}
