/*
 * Mediator registered by the billboard module under the fixed name BillboardMediator. It lists no
 * notification interests, so the facade routes none to HandleNotification, and its register and
 * remove hooks do nothing.
 */
using System;
using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;

public class BillboardMediator : Mediator
{
    public BillboardMediator(System.Object data) : base(NAME) { }

    public static string NAME = "BillboardMediator";
    private BillboardScene _scene;
    private BillboardView _UI;
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>();
    }

    public override void HandleNotification(INotification notification)
    {
        switch(notification.Name){

            default: 
              break;
        }
    }

    public override void OnRegister()
    {}
    public override void OnRemove()
    {}
}
