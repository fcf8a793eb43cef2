/*
 * Refreshes the exchange activity view after the server confirms an exchange. It listens only for
 * EXCHANGE_GET_REWARD_RESP; on that note it finds the ExchangeActView nested in the open service
 * panel and calls its SetInfo.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ExchangeActMediator : Mediator
{
    public ExchangeActMediator(object data)
        : base(NAME)
    {
    }

    public static String NAME = "ExchangeActMediator";

    /// <summary>
    /// Resolved on every access by walking from the panel to its FestivalViewPanel child and then
    /// to the ExchangeActView child; null when any step is missing, for example when the panel is
    /// not open.
    /// </summary>
    ExchangeActView _UI
    {
        get
        {
            OpenServiceComPanel panel = (OpenServiceComPanel)ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel");
            if (panel)
            {
                FestivalViewPanel part = panel.GetComponentInChildren<FestivalViewPanel>();
                if (part)
                {
                    return part.GetComponentInChildren<ExchangeActView>();
                }
            }
            return null;
        }
    }



    override public IList<String> ListNotificationInterests()
    {
        var notes = new List<string>();
        notes.Add(ExchangeActNotes.EXCHANGE_GET_REWARD_RESP);
        return notes;
    }

	override public void HandleNotification(INotification notification)
	{
        switch (notification.Name)
        {
            case ExchangeActNotes.EXCHANGE_GET_REWARD_RESP:
                PanelResp();
                break;
        }
	}

    private void PanelResp() {
        // The property is resolved twice here, once for the check and once for the call.
        if (_UI != null)
        {
            _UI.SetInfo();
        }
    }

}
