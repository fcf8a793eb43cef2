using UnityEngine;
using NetProtocol;

/// <summary>
/// The money bar of a panel: the player's gold, bound gold, coin and bound coin.
/// </summary>
public class MoneyInfo : MonoBehaviour
{
    public UILabel txtGold;
    public UILabel txtBindGold;
    public UILabel txtCoin;
    public UILabel txtBindCoin;

    public void UpdateMoneyInfo(PlayerAllInfo info)
    {
        if (info == null)
        {
            return;
        }
        SetText(txtGold, info.gold);
        SetText(txtBindGold, info.bind_gold);
        SetText(txtCoin, info.coin);
        SetText(txtBindCoin, info.bind_coin);
    }

    private void SetText(UILabel label, int value)
    {
        if (label != null)
        {
            label.text = SimpleCalculator.FormatNum_Tenthousand(value);
        }
    }
}
