using UnityEngine;
using Config;
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// The lucky draw's main panel: the player's gold and bound gold, and the price of each draw
/// (config rows by id, 1 for the first button), red when the player can not pay it. Each draw
/// button draws its row; the points and bag buttons open the exchange and the lucky warehouse.
/// </summary>
public class LuckyView : Panel
{
    public UILabel txtGold;
    public UILabel txtBindGold;
    public UILabel[] txtCosts;
    public UIButton[] btnDraws;
    public UIButton btnExchange;
    public UIButton btnBag;

    protected override void _FirstInit()
    {
        for (int i = 0; i < btnDraws.Length; i++)
        {
            int id = i + 1;
            Pool.GetComponent<UIEventListener>(btnDraws[i]).onClick =
                go => Facade.Instance.SendNotification(LuckyCommand.NAME, id, LuckyNotes.LUCKY_REQ);
        }
        Pool.GetComponent<UIEventListener>(btnExchange).onClick =
            go => Facade.Instance.SendNotification(LuckyNotes.SHOW_EXCHANGE_PANEL);
        Pool.GetComponent<UIEventListener>(btnBag).onClick =
            go => Facade.Instance.SendNotification(LuckyNotes.SHOW_BAG_PANEL);
    }

    protected override void _Opened()
    {
        UpdateCurrency();
        UpdateCost();
    }

    public void UpdateCurrency()
    {
        if (PlayerManager.me == null)
        {
            return;
        }
        if (txtGold != null)
        {
            txtGold.text = PlayerManager.me.gold.ToString();
        }
        if (txtBindGold != null)
        {
            txtBindGold.text = PlayerManager.me.bind_gold.ToString();
        }
    }

    public void UpdateCost()
    {
        if (txtCosts == null)
        {
            return;
        }
        for (int i = 0; i < txtCosts.Length; i++)
        {
            LuckyConfig cfg = ManagerTemplate<LuckyManager>.instance.GetLuckyConfig(i + 1);
            if (cfg == null || cfg.cost == null || cfg.cost.Count == 0)
            {
                txtCosts[i].text = string.Empty;
                continue;
            }
            CurrencyNum cost = cfg.cost[0];
            bool enough = ManagerTemplate<PlayerManager>.instance.GetPlayerMoney(cost.currency) >= cost.num;
            txtCosts[i].text = (enough ? "" : "[ff0000]") + cost.num + (enough ? "" : "[-]");
        }
    }
}
