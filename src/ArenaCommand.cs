/*
 * Dispatches a notification sent under this command's name to the arena proxy. The proxy call is
 * picked by the notification's Type string, and the Body is passed to the challenge and buy-chance
 * calls. Any other Type does nothing.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ArenaCommand : SimpleCommand  
{
    public static string NAME = "ArenaCommand";  

    public override void Execute(INotification notification)
    {
        // The proxy is looked up on every run, so it must already be registered with the facade.
        var _arenaProxy = Facade.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;  
        string type = notification.Type;
        switch (type)
        {
            case "ARENA_REQ_CHALLENGE":
                _arenaProxy.OnReqChallenge(notification.Body);
                break;
            case "ARENA_REQ_BUY_CHALLENGE_CHANCE":
                _arenaProxy.OnReqBuyChallengeChance(notification.Body);
                break;
            case "ARENA_GET_RANK_REWARD":
                _arenaProxy.OnReqRankReward();
                break;
            case "GET_HISTORY_TOP_AWARD":
                _arenaProxy.GetHistoryTopAward();
                break;
            default:
                break;

        }
   }
}
