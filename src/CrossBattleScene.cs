/*
 * Runs the battle-scene overlay by copying responses cached on CrossServiceBattleManager into
 * labels, sliders and panels. _Init hides the result and revive panels, fills the honour bars once
 * and starts PlayTime, which rewrites the clock and the kill and assist counts every frame.
 * UpdateDeathPlane shows the revive countdown, and when it runs out PlayFun sends a revive request
 * and clears the cached cooldown. _Dispose sends the same request if the panel goes away while
 * that countdown is still showing. UpdateWinPlane fills the result panel from the fight result,
 * and QuitBattleScene sends the quit request and hides that panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CrossBattleScene : Panel
{

    public List<UISlider> nSlider;

    public List<UILabel> nName;

    public List<UILabel> nPro;

    public UILabel nDecWin;

    public UILabel nOnTime;

    public UILabel nOnKill;

    public UILabel nHelpKill;


    public GameObject nWinPlane;
    public UITexture nWinTex;

    public CrossPaiHang nTempPaiHang;

    public CrossPaiHang nMyPaiHang;

    public UILabel nDecText;


    public GameObject nTimePlane;
    public UILabel nTimeLab;

    /// <summary>
    /// Result rows cloned from nTempPaiHang by getCloneList in UpdateWinPlane; each entry shows one
    /// player of the fight result.
    /// </summary>
    List<CrossPaiHang> nPaiHangList = new List<CrossPaiHang>();

    public void UpdateDeathPlane()
    {
        nTimePlane.SetActive(true);
        // Each call starts its own PlayFun coroutine, which polls until the cooldown ends.
        StartCoroutine(PlayFun());
    }

    IEnumerator PlayFun()
    {
        yield return 0;
        while(true)
        {
            if(ManagerTemplate<CrossServiceBattleManager>.instance.nReliveCdResp != null)
            {
                // Seconds left are the cooldown end time minus the current server time; for
                // example, an end of 1005 at 1000 shows 5.
                var cdDp = ManagerTemplate<CrossServiceBattleManager>.instance.nReliveCdResp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
                // Only a negative value ends the loop, so the label still shows 0 until server
                // time passes the end time.
                if(cdDp<0)
                {
                    cdDp = 0;
                    break;
                }
                nTimeLab.text = cdDp.ToString();
            }
            else
            {
                // Shown until a cooldown response has been cached; the loop keeps checking each
                // frame.
                nTimeLab.text = "......";
            }
            yield return 0;
        }
        // Once the countdown is over, a revive request of type 2 goes out as message 13041. The
        // plane is then hidden and the cached cooldown is cleared, so the next death waits for a
        // new response.
        var req = new NetProtocol.PlayerReliveReq();
        req.relive_type = 2;
        PrireLin.Managers.ProtocolManager.instance.SendMessage(13041,req);
        nTimePlane.SetActive(false);
        ManagerTemplate<CrossServiceBattleManager>.instance.nReliveCdResp = null;
    }

    protected override void _Dispose()
    {
        // Both checks must hold, so the request is sent only when the panel closes while a
        // cooldown is cached and the countdown plane is still visible, which is the case where
        // PlayFun has not yet sent it.
        if(ManagerTemplate<CrossServiceBattleManager>.instance.nReliveCdResp != null && nTimePlane.activeInHierarchy)
        {
            var req = new NetProtocol.PlayerReliveReq();
            req.relive_type = 2;
            PrireLin.Managers.ProtocolManager.instance.SendMessage(13041,req);
            nTimePlane.SetActive(false);
            ManagerTemplate<CrossServiceBattleManager>.instance.nReliveCdResp = null;
        }
    }

    public void QuitCrossBattle()
    {
        QuitBattleScene();
    }

    /// <summary>
    /// Nothing is set before the scene state arrives. The win text is set before the honour null
    /// check, so it shows even before any honour data arrives.
    /// Each bar is honour divided by the target. For example, 300 of 1000 gives 0.3.
    /// </summary>
    public void UpdateDatePlane()
    {

        if(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossSceneStateResp == null)
        {
            return;
        }
        var cfg = ManagerTemplate<CrossServiceBattleManager>.instance.GetCfgByID(ManagerTemplate<CrossServiceBattleManager>.
            instance.nCrossSceneStateResp.type);
        nDecWin.text = "首先达到" + cfg.topHonourValue.ToString() + "点荣誉值的队伍获得胜利";
        var respEx = ManagerTemplate<CrossServiceBattleManager>.instance.nCrossSceneHonorResp;
        if(respEx == null)
        {
            return;
        }
        // The two team names are fixed: index 0 takes the red values and index 1 the blue values.
        nName[0].text = "龙卫";
        nName[1].text = "虎卫";
        // The float cast avoids integer division, which would give 0 for any honour below the
        // target.
        nSlider[0].value = respEx.red_honor/(float)cfg.topHonourValue;
        nSlider[1].value = respEx.blue_honor/(float)cfg.topHonourValue;
        nPro[0].text = respEx.red_honor.ToString() + "/" + cfg.topHonourValue.ToString();
        nPro[1].text = respEx.blue_honor.ToString() + "/" + cfg.topHonourValue.ToString();


    }

    public void QuitBattleScene()
    {
        var req =new NetProtocol.CrossFightQuitReq();
        PrireLin.Managers.ProtocolManager.instance.SendMessage(11004,req);
        nWinPlane.SetActive(false);
    }

    public void UpdateWinPlane()
    {
        nWinPlane.SetActive(true);

        // BH_BT_18 is kept unless the player's kingdom equals the winner, in which case BH_BT_17
        // is loaded.
        string value = "BH_BT_18";

        if(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossMyInfoResp.kingdom == ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.winner)
        {
            value = "BH_BT_17";
        }
        string path = "UI/Texture/Login/" + value;
        // Resources.Load gives null when no asset exists at this path, and the cast then leaves
        // the texture null.
        Texture texture = Resources.Load(path) as Texture;

        nWinTex.mainTexture = texture;
        // The template row stays hidden; only its clones are shown.
        nTempPaiHang.gameObject.SetActive(false);

        // Clones are spaced 56 units downward and collected in nPaiHangList.
        ManagerTemplate<UIManager>.instance.getCloneList<CrossPaiHang>(nTempPaiHang,nTempPaiHang.gameObject,
            new Vector3(0,-56,0),1,6,nPaiHangList);

        // Rows past the number of result players are hidden; for example, 4 players with 6 rows
        // leaves the last 2 blank.
        for(int i=0;i<nPaiHangList.Count;i++)
        {
            if(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.players.Length>i)
            {
                nPaiHangList[i].gameObject.SetActive(true);
                nPaiHangList[i].SetInfo(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.players[i]);
            }
            else
            {
                nPaiHangList[i].gameObject.SetActive(false);
            }
        }
        // Finds the local player by id. If the player is absent, nDecText and nMyPaiHang keep
        // their previous content.
        for(var i=0;i<ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.players.Length;i++)
        {
            if(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.players[i].id == PlayerManager.me.id)
            {
                nDecText.text = "根据你的荣誉值和排名，额外获得战功:[00ff00]  "+ ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.players[i].point.ToString();
                nMyPaiHang.SetInfo(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossFightResultResp.players[i],true);
                break;
            }
        }
    }

	// Use this for initialization
	protected override void _Init () {
        // Both overlay panels start hidden. Only UpdateDeathPlane and UpdateWinPlane show them.
        nWinPlane.SetActive(false);
        nTimePlane.SetActive(false);
        UpdateDatePlane();

        // PlayTime never exits, so it refreshes the header for the life of the panel.
        StartCoroutine(PlayTime());
	}

    IEnumerator PlayTime()
    {
        while(true)
        {
            // The label is cleared first because the branches below append to it.
            nOnTime.text = string.Empty;
            if(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossSceneStateResp == null)
            {
                nOnTime.text += "时间：  *****";
            }
            else
            {
                // Remaining time is end_time minus server time, formatted by GetTimeStr.
                nOnTime.text += "时间:   "+
                    ManagerTemplate<DungeonManager>.instance.GetTimeStr(ManagerTemplate<CrossServiceBattleManager>.instance.nCrossSceneStateResp.end_time-
                    ManagerTemplate<TimeManager>.instance.CurServerTimeSec(),true);
            }
            // Kill and assist totals come from the player's own info response and are rewritten
            // every frame.
            var cfmir = ManagerTemplate<CrossServiceBattleManager>.instance.nCrossMyInfoResp;
            nOnKill.text = "击杀人数: "+ cfmir.t_kill.ToString();
            nHelpKill.text = "助攻人头: "+ cfmir.t_assist.ToString();
            yield return 0;
        }
    }
}
