/*
 * Fills one guild dungeon result row with a player's rank, name, score and total reward.
 */
using UnityEngine;
using Config;
using NetProtocol;
using PrireLin.Net;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GuildPaiHangBt : MonoBehaviour
{

    public UILabel nNum;
    public UILabel nName;
    public UILabel nHurt;
    public UILabel nReward;

    public void setInfo(GuildDungeonPlayerReward gdpr)
    {
        nNum.text = gdpr.rank.ToString();
        nName.text = gdpr.name;
        // The displayed reward is the sum of the rank, join and crowd rewards, e.g. 100 + 50 + 20
        // shows 170.
        nReward.text = (gdpr.rank_reward+gdpr.join_reward+gdpr.crowd_reward).ToString();
        nHurt.text = gdpr.score.ToString();
    }
}
