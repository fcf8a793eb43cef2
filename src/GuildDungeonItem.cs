/*
 * Fills one dungeon rank row with the rank, the player name and the score, coloring the name
 * differently when the row is the local player.
 */
using UnityEngine;
using NetProtocol;
public class GuildDungeonItem : MonoBehaviour
{
    public UILabel index;
    public UILabel playerName;
    public UILabel damage;

    public void SetData(GuildDungeonRankRankPlayer info, bool isSelf = false)
    {
        index.text = info.rank.ToString();
        string colorStr = "feffc2";
        if(isSelf)
        {
            colorStr = "ffee2c";
        }
        // The NGUI color tag wraps only the name, and [-] restores the previous color.
        playerName.text = "[" + colorStr + "]" + info.name + "[-]";
        damage.text = info.score.ToString();
    }
}
