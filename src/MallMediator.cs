/*
 * Reacts to mall notifications by opening, closing or refreshing the shop panel and the item
 * dialog. MALL_DATA_DIRTY becomes a MallCommand page-info request, and MALL_SHOW_PANEL toggles the
 * shop panel. MALL_UPDATE_PANEL refreshes either the shop panel or the arena point shop, and
 * MALL_SHOW_DIALOG opens or closes the dialog. While registered, it listens for player info
 * updates and refreshes the currency in whichever shop views are open.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using NetProtocol;
using UnityEngine;
using PrireLin.Managers;
using PrireLin;

public class MallMediator : Mediator
{
    public static string NAME = "MallMediator";

    /// <summary>
    /// Looked up on every access, so it is null whenever the shop panel is not open.
    /// </summary>
    private MallShopView _UI
    {
        get { return (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Mall/ShopPanel") as MallShopView); }
    }

    private MallScene _scene;

    ////////////////////////////////////////////

    #region implemented abstract members of Mediator
    public MallMediator(object data)
        : base(MallMediator.NAME)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        IList<string> list = new List<string>();
        list.Add(MallNotes.MALL_DATA_DIRTY);
				list.Add(MallNotes.MALL_SHOW_PANEL);
		list.Add(MallNotes.MALL_UPDATE_PANEL);
        list.Add(MallNotes.MALL_SHOW_DIALOG);
				list.Add(MallNotes.LEVEL_ITEM_SHOW_DIALOG);
        return list;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case MallNotes.MALL_DATA_DIRTY:
                // The body is the page type and is passed on as the request body.
                SendNotification(MallCommand.NAME, (int)notification.Body, MallNotes.MALL_PAGE_INFO_REQ);
                break;
            case MallNotes.MALL_SHOW_PANEL:
								// A null body opens the panel at its default page.
								if (notification.Body == null)
								{
									OnShowPanel(-1);
								}
								else
								{
									OnShowPanel((int) notification.Body);
								}

							break;
			case MallNotes.MALL_UPDATE_PANEL:
				OnUpdatePanel((int) notification.Body);
				break;
            case MallNotes.MALL_SHOW_DIALOG:
                OnShowDialog((MallDialog.OpenOption)notification.Body);
                break;
        }
    }

    private DelayRun delayRun;
    private void OnShowDialog(MallDialog.OpenOption openOption)
    {
        if (openOption.IsClose)
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mall/MallDialog");
            return;
        }

        MallShopInfo mallShopInfo = openOption.Info;
        if (mallShopInfo == null)
        {
            openOption.Request();
            // Without shop info the dialog polls. It triggers the request and retries after 0.1 s
            // through a tick object, which removes itself before calling again; this repeats until
            // Info is set.
            delayRun = new DelayRun(0.1f, e => { ZALMERIOBaseEngine.RemoveTickObject(e); OnShowDialog(openOption); });
            ZALMERIOBaseEngine.AddTickObject(delayRun);
        }
        else
        {
            // Clears the requesting flag once the data has arrived.
            openOption.IsRequesting = false;
            GameObject go = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mall/MallDialog", false, string.Empty, 0, null, 100);
            go.GetComponent<MallDialog>().Init(mallShopInfo);
        }
    }

		private void OnUpdatePanel(int p)
		{
			// Page 8 goes to the arena point shop panel; every other value goes to the main shop
			// panel.
			if (p == 8)
			{
				//为竞技场的积分商城做特殊处理
				ClashMallShopView nUI 		= (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Arena/ClashPointShopPanel") as ClashMallShopView);
				
				if (nUI != null)
				{
					nUI.UpdatePanelInfo(p);
				}
			}
			else
			{
				if (_UI != null)
				{
					_UI.UpdatePanelInfo(p);
				}
			}
		}

    private void OnShowPanel(int pageIndex)
    {
        //已经显示，则关闭
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Mall/ShopPanel"))
        {
            // pageIndex -1 opens the panel with default arguments; any other value is passed as a
            // string argument.
            if (pageIndex == -1)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mall/ShopPanel");
            }
            else
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Mall/ShopPanel", true, pageIndex.ToString(),0,null,100);
            }
        }
        else
        {
            // When the shop panel is already open, the same notification closes it.
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Mall/ShopPanel");
        }
    }

    #endregion

    #region implemented evs of Mediator
    public override void OnRegister()
    {
        // Paired with OnRemove, which removes this same listener.
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", OnPlayerInfoUpdate);
    }

    void OnPlayerInfoUpdate(params object[] args)
    {
        if (_UI)
        {
            _UI.UpdateCurrency();
        }

        // Both shop views are refreshed, since either one may be open.
        ClashMallShopView nUI = (ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Arena/ClashPointShopPanel") as ClashMallShopView);
        if (nUI != null)
        {
            nUI.UpdateCurrency();
        }
    }

    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO", OnPlayerInfoUpdate);
    }

    #endregion
}
