/*
 * One row in the nearby-player list. setInfo fills the labels from a TeamMemberInfo and decides
 * whether the team button is usable. The check button calls clickPlayer on parentPanel, which
 * therefore must be assigned. The team button either invites a player who has no team or applies
 * to the player's team, through PartyCommand notifications.
 */
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;
using pelveto.message;

public class Party_NearPlayerInfoBT : MonoBehaviour
{
    public UILabel TeamNumUI;
    public UILabel NameUI;
    public UILabel ProfeUI;
    public UILabel LevelUI;
    public UILabel powerUI;
    public UILabel guildUI;//公会

    public PartyPanel parentPanel;

    public UIButton btnMakeTeam;

    public TeamMemberInfo mCurNearPlayerInfo;


    public GameObject backMap;

    public UIButton btnCheckPlayer;
    public bool isShow;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnCheckPlayer).onClick = OnClickbtnCheckPlayer;
        Pool.GetComponent<UIEventListener>(btnMakeTeam).onClick = OnClickbtnMakeTeam;
    }
    public void setInfo(TeamMemberInfo info)
    {
        mCurNearPlayerInfo = info;
        
        LevelUI.text = info.level.ToString();
        NameUI.text = info.name;
        powerUI.text = info.combat.ToString();
        // Rules apply in order. First the button is disabled when the target's team has 3 members
        // or the target has a team. Then it is re-enabled if the local player has no team and the
        // target's team has fewer than 3. For example, a target with team_id 5 and 2 members, seen
        // by a local player with team_id 0, is disabled by the first rule and re-enabled by the
        // second.
        if (info.team_num == 3 || info.team_id > 0)//队伍满 或 此玩家已经有队伍了
        {
            btnMakeTeam.isEnabled = false;
        }
        else
        {
            btnMakeTeam.isEnabled = true;
        }
        if (PlayerManager.me.team_id == 0 && info.team_num < 3)//如果本玩家没有队伍时 所有玩家按钮打开
        {
            btnMakeTeam.isEnabled = true;
        }
        if (info.guild == null || info.guild == string.Empty)
        {
            guildUI.text = "无";
        }
        else
        {
            guildUI.text = info.guild;
        }
        // Any career other than the two values checked shows the third profession label.
        if (info.career == (int)(SchoolID.WARRIOR))
        {
            ProfeUI.text = "战士";
        }
        else if (info.career == (int)(SchoolID.MAGE))
        {
            ProfeUI.text = "法师";
        }
        else {
            ProfeUI.text = "道士";
        }
        // A team_num of 0 shows an empty count; otherwise 2, for example, shows "2/3".
        if (info.team_num == 0)
        {
            TeamNumUI.text = "";
        }
        else
        {
            TeamNumUI.text = info.team_num + "/3";
        }

    }




    /// <summary>
    /// 点击查看玩家信息
    /// </summary>
    void OnClickbtnCheckPlayer(GameObject go)
    {
        parentPanel.clickPlayer(mCurNearPlayerInfo);
        // isShow flips on each click.
        isShow = !isShow;
    }


    /// <summary>
    /// 请求组队 和 邀请组队
    /// </summary>
    public void OnClickbtnMakeTeam(GameObject go)
    {
		if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction((int)(UIToFuncmenu.organizeteams))){
			if (mCurNearPlayerInfo != null)
	        {
	            // team_id 0 means the target has no team: it gets an invite when the local party
	            // has room, or tip 262 otherwise. Any other team_id gets an application to that
	            // team.
	            if (mCurNearPlayerInfo.team_id == 0)

	            {
					if (!ManagerTemplate<PartyManager>.instance.isPartyFull()){
						PlayerInviteReq req = new PlayerInviteReq();
						req.player_id = mCurNearPlayerInfo.id;
						PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, req, PartyNotes.PARTY_INVITE_TARGET);
						// Disabled after sending so repeated clicks do not resend until setInfo
						// runs again.
						btnMakeTeam.isEnabled = false;
					}else{
						TipsManager.ShowTip(262);
					}
	            }
	            else
	            {
	                PlayerPetitionReq req = new PlayerPetitionReq();
	                req.team_id = mCurNearPlayerInfo.team_id;
	                PureMVC.Patterns.Facade.Instance.SendNotification(PartyCommand.NAME, req, PartyNotes.PARTY_APPLY_TEAM);
	                btnMakeTeam.isEnabled = false;
	            }
				// Closes the player-interaction panel after every send attempt, including the
				// full-party tip case.
				OnClickbtnClose(null);
	        }
		}else{
			Config.FuncCfg cfg = ManagerTemplate<UIManager>.instance.GetFuncCfgWithOpenIndex((int)(UIToFuncmenu.organizeteams));
			if (cfg != null)
			{
				// 功能未开启
				TipsManager.ShowTip(cfg.openHint);
			}
		}

    }

    void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/PlayerInteraction/PlayerInteractionPanel");
    }
}
