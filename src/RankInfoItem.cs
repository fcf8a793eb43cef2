/*
 * Fills one guild ranking row. SetData keeps the entry in info and writes its name, level, rank,
 * total build value and current member count to labels.
 */
using PrireLin.Extensions;
using UnityEngine;

public class RankInfoItem : MonoBehaviour
{
    public UILabel txtName;
    public UILabel txtLV;
    public UILabel txtRankPosition;
    public UILabel txtContribute;
    public UILabel txtMemberCount;
    public NetProtocol.GuildRankInfo info;
    public void SetData(NetProtocol.GuildRankInfo memberInfo)
    {
        this.info = memberInfo;
        txtName.text = memberInfo.guild_name;
        txtLV.text = memberInfo.level.ToString();
        // Shows the entry's own rank field, while GuildRankView's "my rank" text uses list
        // position.
        txtRankPosition.text = memberInfo.rank.ToString();
        txtContribute.text = memberInfo.total_build_value.ToString();
        txtMemberCount.text = memberInfo.num_cur.ToString();
    }
}
