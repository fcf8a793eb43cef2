/*
 * Drives the in-scene overlay for the PK event. SetKingOfPkPanel shows the panel only when the
 * current map's scene id is 5010002, relabels the local player's header and starts a
 * once-per-second UpdateTime loop through SetLeftStatus. UpdateTime compares DungeonManager's
 * stage, player-count and reward responses with the server clock. It shows tips as the stage
 * changes and rewrites the top-left status text with the countdown, honor and remaining players.
 * SetHonor, SetAllPlayerPanel and SetKingOfPk walk the PlayerView objects that share the local
 * player's parent, and the quit button opens a confirmation dialog.
 */
using NetProtocol;
using UnityEngine;


public class KingofPkPanel : MonoBehaviour
{

    public UIButton btnQuitMap;
    GameObject go = null;
    GoldenMineInfo goldenMineInfo;
	long serverTime;
	int time;
    Transform parent;
    long timeSpan;
    /// <summary>
    /// Set once the stage-2 tip has been shown, so UpdateTime shows that tip only once; nothing in
    /// this class resets it.
    /// </summary>
    bool fightStatus;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnQuitMap).onClick = OnClickbtnMap;
    }
	//设置左上头像信息
    public void SetKingOfPkPanel()
    {
        // Outside scene 5010002 the panel hides itself and also hides the local player's honor
        // widget, which is the parent of honorLabel.
        if (MapSceneManager.instance.getCurMapInfo().sceneId == 5010002)
        {
            
            this.gameObject.SetActive(true);
            SetPlayerPanel(PlayerManager.PlayerView.transform);
            // Each call reaches SetLeftStatus, which schedules UpdateTime with InvokeRepeating.
            SetLeftStatus();
        }else
        {
            this.gameObject.SetActive(false);
            PlayerManager.PlayerView.honorLabel.transform.parent.gameObject.SetActive(false);
        }
    }
    
   //输入头像的子对象
    public void SetPlayerPanel(Transform child)
    {
        // The child must carry a PlayerView, and its header needs a child named PlayerName with a
        // UILabel; otherwise Find or GetComponent returns null and the next access throws.
        PlayerView player = child.GetComponent<PlayerView>();

        player.header.transform.Find("PlayerName").GetComponent<UILabel>().text = "PK之王争夺者";
        PlayerHeader playerHeader = player.header.transform.GetComponent<PlayerHeader>();
        
        if(playerHeader != null)
        {
            playerHeader.OutlookSet_PK();
            // The Honor object is a sibling of the header, found under the header's parent. It is
            // shown only when the header has a PlayerHeader, and go keeps the last one found.
            go = player.header.transform.parent.Find("Honor").gameObject;
            go.SetActive(true);
        }
        
    }
    /// <summary>
    /// 设置PK之王及职业打的名字
    /// </summary>
    private void SetKingOfPk()
    {
        // Finds the sibling view whose playerID equals the reward response's winner, gives it the
        // winner title and hides its Honor widget. It is only called from UpdateTime after
        // pkSceneRewardResp was checked for null.
        parent = PlayerManager.PlayerView.transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);             
            PlayerView player = child.GetComponent<PlayerView>();
            if (DungeonManager.instance.pkSceneRewardResp.winner == player.playerVO.playerID)
            { 
                player.header.transform.Find("PlayerName").GetComponent<UILabel>().text = "PK之王";
                player.header.transform.parent.Find("Honor").gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 设置所有玩家的头像信息
    /// </summary>
    public void SetAllPlayerPanel()
    {
        // Runs SetPlayerPanel on every direct child of the local player's parent, so every player
        // view there gets the contender title.
        parent = PlayerManager.PlayerView.transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);  
            SetPlayerPanel(child);
          
        }
       
    }

    /// <summary>
	/// 左上角的荣誉数
    /// </summary>
    /// <param name="mapPlayerPkHonorChangeResp"></param>
	public void SetHonor(MapPlayerPkHonorChangeResp mapPlayerPkHonorChangeResp)
	{
        
		Transform parent = PlayerManager.PlayerView.transform.parent;
		// GetComponentsInChildren also returns a PlayerView on the parent itself and nested views
		// at any depth, unlike the direct-child loops above.
		PlayerView[] playerView = parent.GetComponentsInChildren<PlayerView>();
        PlayerView player = null;
        string str = null;
        for (int i = 0; i < playerView.Length; i++)
        {
            player = playerView[i];
            if (mapPlayerPkHonorChangeResp != null && mapPlayerPkHonorChangeResp.player_id == player.playerVO.playerID)
            {
                // Values of 1000 and above are shown as number / 1000 followed by K; for example,
                // 2000 becomes 2K.
                if (mapPlayerPkHonorChangeResp.number < 1000)
                {
                    str = mapPlayerPkHonorChangeResp.number.ToString();
                }
                else
                {
                    str = (mapPlayerPkHonorChangeResp.number / 1000).ToString() +"K";
                }
                player.honorLabel.text = str;
                // After its label is updated, a player whose hp is zero or below has the Honor
                // widget hidden.
                if (player.playerVO.playerInfo.hp <= 0)
                {
                    player.header.transform.parent.Find("Honor").gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 左上角的信息
    /// </summary>
	private void SetLeftStatus()
	{
		
		// Reuses the main menu's goldenMineInfo widget as the top-left status box; UpdateTime
		// writes into its context label.
		goldenMineInfo = UIManager.instance.MainMenuUI.playerInfoMenuGroup.goldenMineInfo;
        goldenMineInfo.gameObject.SetActive(true);
		goldenMineInfo.title.text = "[f9d5a1]PK之王";
		
		serverTime = TimeManager.instance.CurServerTimeSec();
        // The first UpdateTime call comes after 1 second, then one every second until one of its
        // CancelInvoke calls runs.
        InvokeRepeating("UpdateTime",1,1);
		//进入后提示
		if (DungeonManager.instance.pkSceneStageResp.stage == 1)
		{
			TipsManager.ShowTip(477);
		}
	}
    //更新左上角时间
    private void UpdateTime()
	{
        // Seconds left until the stage response's time. For example, time 1000 at server second
        // 940 gives 60; the value goes negative after the deadline.
        timeSpan = DungeonManager.instance.pkSceneStageResp.time - TimeManager.instance.CurServerTimeSec();
        // Without a player-count response, only the countdown-expiry check runs; with one, the
        // stage 2 and 3 handling applies instead.
        if (DungeonManager.instance.pkScenePlayerCountResp == null)
        {
            if (timeSpan <= 0)
            {
                TipsManager.ShowTip(4773);
                CancelInvoke("UpdateTime");
                
            }
        }
        else
        {
		//后台状态发生变化收到此消息时客户端弹出对话框提示。
		
		if (DungeonManager.instance.pkSceneStageResp.stage == 2 && fightStatus == false)
		{
			TipsManager.ShowTip(4771);
			fightStatus = true;
		}
		if (DungeonManager.instance.pkSceneStageResp.stage == 3)
		{

            // In stage 3 with more than 1 second left, the loop stops early only if the local
            // player won. Otherwise it keeps ticking until timeSpan is 1 or less, then shows one
            // of two tips depending on whether winner is 0, and stops.
            if (timeSpan > 1)
            {
                if (DungeonManager.instance.pkSceneRewardResp != null)
                {
                    if (DungeonManager.instance.pkSceneRewardResp.winner == PlayerManager.me.id)
                    {
                        TipsManager.ShowTip(4773);
                        SetKingOfPk();
                        CancelInvoke("UpdateTime");
                    }   
                }
                
            }
            else
            {
                if (DungeonManager.instance.pkSceneRewardResp!= null && (DungeonManager.instance.pkSceneRewardResp.winner == 0))
                {
                    TipsManager.ShowTip(4774);
                }
                else
                {
                    TipsManager.ShowTip(4772);
                }
                CancelInvoke("UpdateTime");
            }
			
		}
        }

        // Stage 1 labels the countdown as time to start, and any other stage as time to end; both
        // use the same timeSpan.
        if (DungeonManager.instance.pkSceneStageResp.stage == 1)
        {
            goldenMineInfo.context.text = "[f9d5a1]活动开始：[20ff00]" + TimeManager.TimeFormat_Full(timeSpan);
        }
        else
        {
            goldenMineInfo.context.text = "[f9d5a1]活动结束：[20ff00]" + TimeManager.TimeFormat_Full(timeSpan);
        }
        //临时荣誉
        goldenMineInfo.context.text += "\n[f9d5a1]临时荣誉：[20ff00]" + MapSceneManager.instance.myHonorNumber.ToString();
        // Without a player-count response, the remaining-players line shows 0.
        if (DungeonManager.instance.pkScenePlayerCountResp != null)
        {
            goldenMineInfo.context.text += "\n[f9d5a1]剩余玩家：[20ff00]" + DungeonManager.instance.pkScenePlayerCountResp.count;
        }else
        {
            goldenMineInfo.context.text += "\n[f9d5a1]剩余玩家：[20ff00]" + "0"; 
        }
	}

	//离开按钮
    void OnClickbtnMap(GameObject go)
	 
    {
        // Opens the shared dungeon panel, marks it as opened from this event and reuses its quit
        // dialog with this event's warning text.
        UIManager.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonScenePlane", true, string.Empty, 0, null, 100);
        DungeonScenePlane dungeonScenePlane = (DungeonScenePlane)UIManager.instance.getPanel("UI/Prefab/Dungeons/DungeonScenePlane");
        dungeonScenePlane.openFromKingOfPk = "KINGOFPK";
        if (dungeonScenePlane)
        {
            dungeonScenePlane.obej.transform.Find("Label").GetComponent<UILabel>().text = "[f9d5a1]中途离开将失去全部[20ff00]荣誉奖励，\n\n[f9d5a1]请您确定是否要离开活动场景？";
            dungeonScenePlane.QuitBt();
        }

    }
    /// <summary>
    /// The quit button is shown on enable only in scene 5010002, and is hidden whenever this
    /// component is disabled.
    /// </summary>
    private void OnEnable()
    {
        if (MapSceneManager.instance.getCurMapInfo().sceneId == 5010002)
        {
            btnQuitMap.gameObject.SetActive(true);
            
        }
    }

    private void OnDisable()
    {
        btnQuitMap.gameObject.SetActive(false);
    }
}
