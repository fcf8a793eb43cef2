/*
 * Fills one leaderboard row from a RankPlayerPower entry and keeps that entry so a click can send
 * a notification requesting the player's target data by id. setInfo must run before any click,
 * because OnClick reads the stored entry's id.
 */
using UnityEngine;
using NetProtocol;
using PureMVC.Patterns;
public class BillboardBT : MonoBehaviour {

    public UILabel nNameEx;
    public UILabel nNum;
    public UILabel nName;
    public UILabel nZhiYe;
    public UILabel nZhanLi;
    public UILabel nLeve;
    public UILabel nGuildName;
    private NetProtocol.RankPlayerPower mPlayer;

    public GameObject nMask;
    public UISprite nNumSpr;

    public UISprite[] nVipList;
    public UISprite nCard;

    public UIGrid nGrid;
    private void OnClick()
    {
        Facade.Instance.SendNotification("CHECKPLAYER_REQ_TARGET_DATA", mPlayer.id);
    }

    public void setInfo(RankPlayerPower rank,int type)
    {
        mPlayer = rank;
        // Ranks 1 to 3 show the PH_TB_1..3 sprite instead of the number label, and even ranks turn
        // on the mask stripe; for example, rank 4 shows its number and the mask.
        nNum.gameObject.SetActive(rank.rank>3);
        nNumSpr.gameObject.SetActive(rank.rank <= 3);
        nNum.text = rank.rank.ToString();
        nMask.SetActive(rank.rank % 2 == 0);
        
        nZhanLi.text = rank.power.ToString();
        nLeve.text = rank.level.ToString();
        if (rank.rank <= 3)
        {
            nNumSpr.spriteName = "PH_TB_" + rank.rank.ToString();

        }
        nNameEx.text = string.Empty;
        string zhiye = string.Empty;
        // For type 101 the name and guild fields swap: the guild name goes into nNameEx, the
        // player name into nGuildName, the career is shown as its raw number, and the VIP grid is
        // hidden.
        if (type == 101)
        {
          
            zhiye = rank.career.ToString();
            nName.text = string.Empty;
            nNameEx.text = rank.guild_name;
            nGuildName.text = rank.name;
            nGrid.gameObject.SetActive(false);
        }
        else
        {
            nName.text = rank.name;
            // Career codes 100, 200 and 300 map to the three class names, and any other code
            // leaves the class text empty.
            if (rank.career == 100)
            {
                zhiye = "战士";
            }
            else if (rank.career == 200)
            {
                zhiye = "法师";
            }
            else if (rank.career == 300)
            {
                zhiye = "道士";

            }
            nGuildName.text = rank.guild_name;
            // The guild label falls back to 无 when the guild name is empty or null.
            if ((rank.guild_name == string.Empty) || (rank.guild_name == null))
            {
                nGuildName.text = "无";
            }
            nGrid.gameObject.SetActive(true);
        }
        nZhiYe.text = zhiye;
     ManagerTemplate<VipManager>.instance.GetPlayerVipAndCardInfo((byte)rank.vip, (byte)rank.card, nGrid, nVipList, nCard);
    }
   
}
