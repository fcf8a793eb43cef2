/*
 * One row of a team list. SetInfo stores a Team2Info and shows the captain, the power requirement
 * and the member count out of 3. Clicking the button runs local checks before it sends a join
 * request.
 */
using UnityEngine;

public class DTeamDp : MonoBehaviour
{
    public UILabel nName;

    public UILabel nDec;

    public UILabel nTimece;

    public UIButton nBt;

    public GameObject nMask;

    private NetProtocol.Team2Info mTeamInfo;

    /// <summary>
    /// Shared by every instance and incremented in each Start, so rows alternate the mask in the
    /// order their Start runs.
    /// </summary>
    static int indexEx=0;

	
	void Start () {
        nMask.SetActive(indexEx++%2 == 0);
        // SetInfo must run before the first click, because ClickJoin reads mTeamInfo.
        Pool.GetComponent<UIEventListener>(nBt).onClick = ClickJoin;
	
	}
	
	void Update () {
	
	}

    void ClickJoin(GameObject go)
    {
        /// 组队boss协议
        var bossTime = ManagerTemplate<DungeonManager>.instance.getTeamMapTime(mTeamInfo.dungeon);
        var cfgTime = ManagerTemplate<DungeonManager>.instance.getTeamBossCfg(mTeamInfo.dungeon);
        // Checks run in order: runs used, level, team size with 3 as full, then power. The first
        // failure shows a tip and stops.
        if(cfgTime.times <= bossTime)
        {
            TipsManager.ShowTip("你的次数已满，无法加入");
            return;
        }
        if(cfgTime.minLevel>PlayerManager.me.lv)
        {
            TipsManager.ShowTip(4435);
            return;
        }
        if(mTeamInfo.member_count >=3)
        {
            TipsManager.ShowTip("队伍已满，无法加入");
            return;
        }

        // Team power is the minimum the joiner needs; equal power passes.
        if(mTeamInfo.power > PlayerManager.me.power)
        {
            TipsManager.ShowTip("你的战力无法满足,无法加入");
            return;
        }
        var req = new NetProtocol.PlayerTeam2JoinReq();
        req.team_id = mTeamInfo.team_id;
        PrireLin.Managers.ProtocolManager.instance.SendMessage(13311,req);
        // The success tip appears as soon as the request is sent, before any reply.
        TipsManager.ShowTip("成功加入队伍，关闭组队界面不会退出队伍");
    }

    public void SetInfo(NetProtocol.Team2Info ti)
    {
        mTeamInfo = ti;
        nName.text = ti.captain_name;
        nDec.text = "战力需求：" + ti.power.ToString();
        nTimece.text = ti.member_count.ToString() + "/3";
    }
}
