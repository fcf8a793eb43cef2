/*
 * Fills one guild row of the damage ranking from a CampBattleGuildInfo.
 */
using NetProtocol;
using UnityEngine;

public class GuildAreaItem:MonoBehaviour
{
    public UILabel index;
    public UILabel guildName;
    public UILabel damage;

    public void SetData(CampBattleGuildInfo info, bool isSelf)
    {
        index.text = info.rank.ToString();
        string nameColor = "feffc2";
        // The own guild's row uses a different name color from other rows.
        if (isSelf)
        {
            nameColor = "ffee2c";
        }
        guildName.text = "[" + nameColor + "]" + info.name +"[-]";
        damage.text = info.damage.ToString();
    }
}
