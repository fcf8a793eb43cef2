/*
 * Writes one ranking row: rank, guild name and the guild's level.
 */
using UnityEngine;
using Config;
using NetProtocol;

public class GuildRankActRankInfoItem : MonoBehaviour 
{
    public UILabel txtRank;
    public UILabel txtName;
    public UILabel txtValue;

    /// <summary>
    /// 设置UI排名数据
    /// </summary>
    /// <param name="resp">排名数据</param>
    public void SetInfo(RankPlayerPower resp)
    {
        txtRank.text = resp.rank.ToString();
        txtValue.text = resp.level.ToString();
        txtName.text = resp.guild_name;
    }
}
