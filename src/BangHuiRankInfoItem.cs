/*
 * Writes one ranking entry's rank, guild name and honour value into its three labels.
 */
using UnityEngine;
using NetProtocol;
public class BangHuiRankInfoItem : MonoBehaviour
{
    public UILabel txtRank;
    public UILabel txtName;
    public UILabel txtValue;

    public void SetInfo(GuildPkRank resp)
    {
        txtRank.text = resp.rank.ToString();
        txtValue.text = resp.value.ToString();
        txtName.text = resp.guild_name;
    }
}
