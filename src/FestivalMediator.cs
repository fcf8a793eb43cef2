/*
 * Listens for the mall_update_panel note. When its integer body is 9, it asks the open service
 * panel to refresh its FestivalShopView part, if that part is present. Other body values are
 * ignored, and the register and remove hooks do nothing.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class FestivalMediator : Mediator
{
    public FestivalMediator(object data)
        : base(NAME)
    {
    }

    public static String NAME = "FestivalMediator";
	FestivalViewPanel _UI;

	override public IList<String> ListNotificationInterests()
	{
		var notes = new List<string>();
        notes.Add("mall_update_panel");
		return notes;
	}

	override public void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "mall_update_panel":
				// The body must be a boxed int, or this cast throws.
				UpdateShop((int)notification.Body);
				break;
		}
	}

    void UpdateShop(int type)
    {
        if (type == 9)
        {
            Panel panel = (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/ExcitingAct/OpenServiceComPanel"));
            if (panel != null && panel.HasPart<FestivalShopView>())
            {
                panel.UpdatePart<FestivalShopView>();
            }
        }
    }

	public override void OnRegister()
	{
	}

	public override void OnRemove()
	{
	}
}
