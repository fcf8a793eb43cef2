/*
 * Fills one row of the fight-result ranking from a FightPlayerResult. Ranks 1 to 3 show a sprite
 * named after the rank, other ranks show the number, and even ranks turn on a mask stripe. With
 * isMe set, every stat is prefixed green or red depending on whether the row's kingdom won. The
 * last column always shows the win or loss text followed by h_rank.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CrossPaiHang : MonoBehaviour
{

    public List<UILabel> nameList = new List<UILabel>();
    public UISprite nExNum;
    public UISprite[] nVipList;
    public UISprite nCard;
    public UIGrid nGrid;
    public GameObject nMask;

    /// <summary>
    /// nameList needs at least seven labels: 0 rank, 1 honour, 2 h_stone, 3 server and name, 4
    /// h_kill, 5 h_assist, 6 result.
    /// </summary>
    public void SetInfo(NetProtocol.FightPlayerResult rank,bool isMe = false)
    {
        string color = string.Empty;
        if(isMe)
        {
            if(rank.kingdom ==ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.winner )
            {
                color = "[00ff00]";
            }
            else
            {
                color = "[ff0000]";
            }
        }

        // Exactly one of the number label and the medal sprite is visible; rank 3 shows the sprite
        // and rank 4 shows the number.
        nameList[0].gameObject.SetActive(rank.rank > 3);
        nExNum.gameObject.SetActive(rank.rank <= 3);

        nameList[0].text = rank.rank.ToString();
        // Even ranks turn the mask on, so rows 2, 4 and 6 are shaded.
        nMask.SetActive(rank.rank%2 == 0);

        if(rank.rank<= 3)
        {
            nExNum.spriteName = "PH_TB_"+rank.rank.ToString();
        }

        nameList[1].text = color + rank.honor.ToString();
        // Shown as S, the server number, a dot and the name; for example, server 12 gives S12
        // followed by the name.
        nameList[3].text =  color + "S"+rank.server_no.ToString() +"."+ rank.name;
        nameList[2].text = color + rank.h_stone.ToString();
        nameList[4].text = color + rank.h_kill.ToString();
        nameList[5].text = color +rank.h_assist.ToString();
        if(rank.kingdom ==ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.winner )
        {
            nameList[6].text = "[00ff00]胜利: +";
        }
        else
        {
            nameList[6].text = "[ff0000]失败: +";
        }
        nameList[6].text += rank.h_rank.ToString();
        // card is narrowed to a byte for the VIP helper, which sets up the grid, VIP sprites and
        // card sprite.
        ManagerTemplate<VipManager>.instance.GetPlayerVipAndCardInfo(rank.vip,(byte)rank.card,nGrid,
                                                                    nVipList,nCard);
        nGrid.gameObject.SetActive(true);
    }
}
