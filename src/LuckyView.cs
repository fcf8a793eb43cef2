using UnityEngine;
using Config;
using PrireLin.Managers;

/// <summary>
/// The lucky draw's main panel: the player's gold and bound gold, and the price of each draw
/// (config rows by id, 1 for the first button), red when the player can not pay it.
/// </summary>
public class LuckyView : Panel
{
    public UILabel txtGold;
    public UILabel txtBindGold;
    public UILabel[] txtCosts;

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
