/*
 * Shows one slot in a team dungeon room. SetInfo either fills the slot with a member's head
 * texture, name, power, ready state and job, or switches it to the empty state. The slot's single
 * button kicks or shouts depending on whether the local player leads the team. SetInfo records the
 * chosen action in the button GameObject's name, and ClickBT reads that name back on click.
 */
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;

public class DungeonTeamInfo : MonoBehaviour {
	
	/// <summary>
	/// 头像纹理
	/// </summary>
    public UITexture nTexRole;
	
	/// <summary>
	/// 队伍房间
	/// </summary>
    public GameObject nTopRoom;
	
	/// <summary>
	/// 战士名字
	/// </summary>
    public UILabel nName;
	
	/// <summary>
	/// 战力值
	/// </summary>
    public UILabel nZhanLi;
	
	/// <summary>
	/// 响应bt
	/// </summary>
    public UIButton nBt;
	
    public UILabel nDec;
	
    public UILabel nJob;
	
	/// <summary>
	/// 空队伍
	/// </summary>
    public GameObject nNonePeople;
	
	/// <summary>
	/// 信息队伍
	/// </summary>
    public GameObject nInfoObject;
	
	/// <summary>
	/// 话对象
	/// </summary>
    public ClonePrefab nCloneTalk;
    /// <summary>
    /// Indexed by the member's state: 0 is not ready, 1 is ready and 2 is confirmed.
    /// </summary>
    string[] mDecState = new string[] { "未准备", "[00ff00]已准备", "[ff0000]已确认" };
    PlayerTeam2MemberInfo mTeamInfo;
	// Use this for initialization
	void Start () {
        Pool.GetComponent<UIEventListener>(nBt).onClick = ClickBT;
    
	}
	
	// Update is called once per frame
	void Update () {
	}

    private void ClickBT(GameObject go)
    {
        // The button name set in SetInfo picks the request. A kick sends message 13318 with the
        // stored member's id; a shout sends 13314 with both words left empty.
        if (go.name == "tr")
        {
            PlayerKickTeam2Req re = new PlayerKickTeam2Req();
            re.player_id = mTeamInfo.id;
            ProtocolManager.instance.SendMessage(13318, re);
        }
        else if (go.name == "hh")
        {
            PlayerTeam2InviteReq re = new PlayerTeam2InviteReq();
            re.words1 = string.Empty;
            re.words2 = string.Empty;
            ProtocolManager.instance.SendMessage(13314, re);
        }
    }
    public void SetInfo(PlayerTeam2MemberInfo info)
    {
        mTeamInfo = info;
        nInfoObject.SetActive(info != null);
        nNonePeople.SetActive(info == null);
        if (info != null)
        {
            // The button is visible only to the team leader, where team_pos is 1.
            nBt.gameObject.SetActive(DungeonManager.instance.nMyTeamInfo.team_pos == 1);
            // The leader gets a kick button on other members' slots and a shout button on their
            // own slot, which is position 1.
            if (info.position != 1 && DungeonManager.instance.nMyTeamInfo.team_pos == 1)
            {
                nBt.SetButtonLabel("踢 人", true);
                nBt.gameObject.name = "tr";
            }
            else
            {
                nBt.SetButtonLabel("喊 话", true);
                nBt.gameObject.name = "hh";
            }
            // The path is built from career followed by sex. For example, career 100 and sex 1
            // give "HEAD_1001".
            string mapName = "UI/Texture/Login/HEAD_" + info.career + info.sex;

            Texture headTexture = Resources.Load(mapName) as Texture;
            nTexRole.mainTexture = headTexture;
            nTopRoom.SetActive(info.position == 1);
            nName.text = info.name;
            nZhanLi.text = "战力：" + info.combat.ToString();
            nDec.text = mDecState[info.state];
            // The leader's slot shows the team's power limit instead of a ready state.
            if (info.position == 1)
            {
                nDec.text =  "战力限制："+
                    DungeonManager.instance.nMyTeamInfo.team2_info.power.ToString();

            }
            // Career codes other than 100, 200 and 300 leave the previous job text unchanged.
            switch (info.career)
            {
                case 100:
                    nJob.text = "战士";
                    break;
                case 200:
                    nJob.text = "法师";
                    break;
                case 300:
                    nJob.text = "道士";
                    break;
            }
        }
    }
}
