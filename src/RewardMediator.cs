/*
 * Mediator registered as RewardMediator that subscribes to no notifications, so the facade routes
 * nothing to its empty HandleNotification; its register and remove hooks are empty too.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class RewardMediator : Mediator
{
    private RewardScene _scene;
    private RewardView _UI;

    public static string NAME = "RewardMediator";

    public RewardMediator(object data) : base(NAME)
    {

    }

    //返回监听的通知
    public override IList<string> ListNotificationInterests()
    {
        List<string> notifications = new List<string>();

        return notifications;
    }

    //处理通知消息
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
          
        }
    }

    public override void OnRegister()
    {

    }

    public override void OnRemove()
    {

    }
}
