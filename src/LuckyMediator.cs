/*
 * Connects lucky notifications and player events to the lucky UI panels, which it finds through
 * UIManager by prefab path. The show notifications toggle their panel open or closed, and the
 * update notifications refresh the bag or points panel only while it is loaded. The reward panel
 * opens after a short tick-engine delay. While the mediator is registered, player-info updates
 * refresh the main panel's currency and cost, and OnRemove drops the listeners that OnRegister
 * added.
 */
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class LuckyMediator : Mediator
{
    /// <summary>
    /// Hides the base NAME; LuckyModule removes the mediator under this name.
    /// </summary>
    public static new string NAME = "LuckyMediator";

    /// <summary>
    /// The data argument is not kept; the mediator always registers under NAME.
    /// </summary>
    public LuckyMediator(object data) : base(NAME)
    {
    }

    /// <summary>
    /// Looked up on every access by prefab path, so it is null whenever the main panel is not
    /// loaded or is not a LuckyView.
    /// </summary>
    LuckyView _LuckyView
    {
        get { return ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Lucky/MainPanel") as LuckyView; }
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            LuckyNotes.UPDATE_PANEL,
            LuckyNotes.SHOW_PANEL,
            LuckyNotes.SHOW_REWARD_PANEL,
            LuckyNotes.SHOW_EXCHANGE_PANEL,
            LuckyNotes.SHOW_BAG_PANEL,
            LuckyNotes.POP_DIALOG,
            LuckyNotes.UPDATE_BAG_PANEL,
            LuckyNotes.UPDATE_POINTS
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case LuckyNotes.SHOW_PANEL:
                OnShowPanel();
                break;
            case LuckyNotes.UPDATE_PANEL:
                break;
            case LuckyNotes.SHOW_REWARD_PANEL:
                OnShowRewardPanel((PlayerLuckyResp)notification.Body);
                break;
            case LuckyNotes.SHOW_EXCHANGE_PANEL:
                OnShowExchangePanel();
                break;
            case LuckyNotes.SHOW_BAG_PANEL:
                OnShowBagPanel();
                break;
            case LuckyNotes.UPDATE_BAG_PANEL:
            case LuckyNotes.UPDATE_POINTS:
                // Both update notes share this branch, and the note name picks the panel:
                // UPDATE_POINTS refreshes PointsPanel and UPDATE_BAG_PANEL refreshes BagPanel.
                var shown = ManagerTemplate<UIManager>.instance.getPanel(notification.Name == LuckyNotes.UPDATE_POINTS
                    ? "UI/Prefab/Lucky/PointsPanel" : "UI/Prefab/Lucky/BagPanel");
                // A panel that is not loaded is skipped; LuckyBag rebuilds itself from the proxy
                // when it opens.
                if (shown != null)
                {
                    shown._RefreshPanel();
                }
                break;
        }
    }

    void OnShowRewardPanel(PlayerLuckyResp playerLuckyResp)
    {
        // The delegate runs on the tick engine after 0.2 s and then removes its own DelayRun from
        // the tick list.
        var dr = new DelayRun(0.2f, delegate(DelayRun _)
        {
            var lr = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/Lucky/Reward");
            // An existing reward panel is reused; otherwise one is created and its LuckyRewardView
            // component is shown with the same response.
            if (lr == null)
            {
                var go = ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Lucky/Reward",
                    false, string.Empty);
                go.GetComponent<LuckyRewardView>().Show(playerLuckyResp);
            }
            else
            {
                (lr as LuckyRewardView).Show(playerLuckyResp);
            }


            PrireLin.ZALMERIOBaseEngine.RemoveTickObject(_);
        });
        PrireLin.ZALMERIOBaseEngine.AddTickObject(dr);
    }

    /// <summary>
    /// Acts as a toggle, so LuckyBag's close and back buttons send this same note to close the open
    /// bag.
    /// </summary>
    void OnShowBagPanel()
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Lucky/BagPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Lucky/BagPanel", true, string.Empty);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Lucky/BagPanel");
        }
    }

    void OnShowExchangePanel()
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Lucky/PointsPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Lucky/PointsPanel", true, string.Empty);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Lucky/PointsPanel");
        }
    }

    void OnShowPanel()
    {
        if (!ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Lucky/MainPanel"))
        {
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Lucky/MainPanel", true, string.Empty);
        }
        else
        {
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Lucky/MainPanel");
        }
    }

    public override void OnRegister()
    {
        // Each listener here must be removed with the same target, event name and handler in
        // OnRemove.
        EventManager.instance.AddEventListener(ManagerTemplate<PlayerManager>.instance, "UPDATE_PLAYER_INFO",
            OnPlayerInfoUpdate);
        EventManager.instance.AddEventListener(EventManager.instance, "lucky_success", OnLuckySuccess);
    }


    void OnLuckySuccess(params object[] args)
    {
        if (_LuckyView == null)
        {
            return;
        }
    }

    void OnPlayerInfoUpdate(params object[] args)
    {
        // Unity's implicit bool on the view is false for both null and destroyed objects.
        if (_LuckyView)
        {
            _LuckyView.UpdateCurrency();
            _LuckyView.UpdateCost();
        }
    }

    public override void OnRemove()
    {
        EventManager.instance.RemoveEventListener(ManagerTemplate<PlayerManager>.instance,
            "UPDATE_PLAYER_INFO", OnPlayerInfoUpdate);
        EventManager.instance.RemoveEventListener(EventManager.instance, "lucky_success", OnLuckySuccess);
    }
}
