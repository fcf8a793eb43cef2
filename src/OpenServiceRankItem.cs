/*
 * Displays one ranking row and handles its check button. SetInfo stores the row's id and whether
 * the list is guild based. On click, a player row requests that player's info unless the id is the
 * current player's. A guild row opens the guild apply panel when the player's guild_id is 0 or
 * less and the guild panel otherwise, each with a close parameter naming OpenServiceComPanel.
 */
using Config;
using Helper;
using NetProtocol;
using UnityEngine;

public class OpenServiceRankItem : MonoBehaviour
{

    public UIButton nCheckBt;
    public UILabel txtRank;
    public UILabel txtName;
    public UILabel txtValue;
    private long mPlayerID;
    private bool isGuildz;

	void Start () {
        Pool.GetComponent<UIEventListener>(nCheckBt).onClick = CheckPlayer;
	}

    public void SetInfo(RankInfo resp,bool isGuild = false)
    {
        isGuildz = isGuild;
        // Only the player branch of CheckPlayer reads this id. Guild rows ignore it.
        mPlayerID = resp.id;
        txtRank.text = resp.rank.ToString();
        txtValue.text = resp.value.ToString();
        if (isGuild)
        {
            txtName.text = resp.guild_name;
        }
        else
        {
            txtName.text = resp.player_name;
        }
    }

    void CheckPlayer(GameObject go)
    {
        if (!isGuildz)
        {
            // Clicking your own row does nothing.
            if (PlayerManager.me.id == mPlayerID)
            {
                return;
            }
            ManagerTemplate<PlayerManager>.instance.ReqOtherPlayerInfo(mPlayerID);
        }
        else
        {

            CloseParam nParam = new CloseParam();
            nParam.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
            if (PlayerManager.me.guild_id <= 0)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildApplyPanel", true, "1", viewLayer.L3, nParam);
            }
            else
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Guild/GuildPanel", true, "3", viewLayer.L3, nParam);
            }
        }
    }
}
