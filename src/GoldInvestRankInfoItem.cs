/*
 * Fills one investment leaderboard row, writing rank, name and count into three labels; Reset
 * clears them.
 */
using UnityEngine;
using NetProtocol;

public class GoldInvestRankInfoItem : MonoBehaviour
{
    public UILabel txtRank;
    public UILabel txtName;
    public UILabel txtCount;
    private string[] colorTemp = { "[fff839]", "[f95cff]", "[3fd0ff]" };
    public void SetInfo(InvestRankPlayer info)
    {
        // Ranks 1 to 3 take colorTemp[rank - 1], so rank 2 uses the second tag; ranks above 3 get
        // no prefix.
        string tempColor = info.rank > 3 ? string.Empty : colorTemp[info.rank - 1];
        txtRank.text = tempColor + info.rank.ToString();
        txtName.text = tempColor + info.name.ToString();
        txtCount.text = tempColor + info.num.ToString();
    }

    public void Reset()
    {
        txtRank.text = string.Empty;
        txtName.text = string.Empty;
        txtCount.text = string.Empty;
    }
}
