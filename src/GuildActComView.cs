/*
 * Builds a tab bar of guild activity entries, each button paired with a clone whose ClonePrefab
 * component receives one view prefab path, and shows only the tabs whose activity is running.
 * Start creates the buttons and clones in the order of the two parallel arrays, and HideAct and
 * UpdateShine then address them by fixed positions 0 to 4. SertSunny reads the cached responses
 * from NewActivityManager, hides or shows the tabs, relays out the grid and sets the hint dots on
 * the boss and teamwork tabs. BaseUpdateData and the teamwork protocol handler refresh only the
 * hint dots.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class GuildActComView : UIViewBase
{
    public  GameObject btnTmplet;
    public UIGrid btnGrid;
    public GameObject viewCon;
    public GameObject cloneTmplet;

    /// <summary>
    /// Response read with key 4; drives visibility and the hint dot of tab position 1.
    /// </summary>
    private TimeActivityInfoResp nGuildBossActResp;//帮会BOSS活动数据
    /// <summary>
    /// Response read with key 6; drives visibility of tab position 0.
    /// </summary>
    private TimeActivityInfoResp _RespInfo;//帮会竞赛活动数据

    private GuildPkActivityInfoResp nGuildPkInfoResp;//帮会PK活动数据
  
    private TeamworkActResp nTeamworkActResp;//团队副本活动数据

    private TimeActivityGuildPowerRankInfoResp nGuildPowerActResp;//帮战实力数据
   

    /// <summary>
    /// Parallel to btnViewPathList: the entry at index i labels the button whose clone gets the
    /// path at index i, so both arrays must keep the same order and length.
    /// </summary>
    private string[] btnNameList = new[]
    {
       "帮会竞赛","BOSS来袭","全民PK","齐心协力","帮会战力"  
    };
    
    //按钮对应界面资源路径
    private string[] btnViewPathList = new[]
    {
        "UI/Prefab/ExcitingAct/GuildAct/GuildRankActView",
        //氏族排名活动
        "UI/Prefab/ExcitingAct/GuildAct/GuildBossActView",
        //帮会BOSS活动界面
        "UI/Prefab/ExcitingAct/bangHuiAct/BangHuiActPK",
        //帮会PK活动界面
        "UI/Prefab/ExcitingAct/bangHuiAct/BangHuiActHelp",
        //帮会团队活动界面
        "UI/Prefab/ExcitingAct/GuildAct/GuildPowerActView",
        //帮战实力活动

    };

    private List<UIButton> btnList = new List<UIButton>();
    private List<GameObject> viewList = new List<GameObject>();

    /// <summary>
    /// Marks the first OnEnable, which runs before Start has built any buttons.
    /// </summary>
    private bool isFirst = true;

    void Start ()
    {
        // Stores this view in the manager's dictionary under key 4001, replacing any entry already
        // held there.
        ManagerTemplate<NewActivityManager>.instance.AllTimeActivityUIViewBaseDictionary[4001] = this;
		for (int i = 0; i < btnViewPathList.Length; i++ )
        {
            // AddChild instantiates the template under the grid, so each pass adds one button and
            // one clone, giving five pairs with the arrays as they stand.
            var t_button = NGUITools.AddChild(btnGrid.gameObject, btnTmplet);
            t_button.GetComponent<UIButton>().SetButtonLabel(btnNameList[i], true);
            btnList.Add(t_button.GetComponent<UIButton>());

            var t_obj = NGUITools.AddChild(viewCon, cloneTmplet);
            // Only the prefab path is handed to the clone; no view prefab is instantiated here.
            t_obj.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[i];

            // Toggling this button activates its own clone, which is how a tab switches its view.
            t_button.GetComponent<UIToggledObjects>().activate.Add(t_obj);
            viewList.Add(t_obj);
        }

		// The templates are hidden only after cloning, because instantiated copies take the
		// template's active state at the moment of copying.
		btnTmplet.SetActive(false);
        cloneTmplet.SetActive(false);
        btnGrid.Reposition();

        // Called after the loop because HideAct and UpdateShine index into btnList.
        SertSunny();

    }

    void OnEnable()
    {
        // Added on every enable and removed in OnDisable, so each registration is paired with one
        // removal.
        ProtocolManager.instance.AddProtocolListener(20041, OnTeamworkActInfoResp);
        // On the first enable btnList is still empty, so the refresh is left to Start; later
        // enables refresh here.
        if(isFirst)
        {
            isFirst = false;
        }
        else
        {
            SertSunny();
        }
       
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(20041, OnTeamworkActInfoResp);
    }

    /// <summary>
    /// 更新活动响应数据
    /// </summary>
    void SertSunny()
    {
        nGuildBossActResp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(4);
        _RespInfo = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(6);
        nGuildPkInfoResp = ManagerTemplate<NewActivityManager>.instance.nGuildPkInfoResp;
        nTeamworkActResp = ManagerTemplate<NewActivityManager>.instance.nTeamworkActResp;
        nGuildPowerActResp = ManagerTemplate<NewActivityManager>.instance.nGuildPowerActResp;
       
        // Reposition runs after HideAct so the grid lays out the active states just set.
        HideAct();//隐藏活动
        btnGrid.Reposition();

        UpdateShine();           
    }
  
    /// <summary>
    /// 隐藏未开启的活动
    /// </summary>
    private void HideAct()
    {
        // Each of the five blocks applies the same rule to one tab: it shows only when its
        // response exists and its status is neither 0 nor 5. Hiding also deactivates the paired
        // view, while showing reactivates only the button and leaves the view to the toggle. The
        // Count checks skip tabs that have not been built yet.
        bool isShow = false;
        if (_RespInfo != null && _RespInfo.time_act_info.status != 0 && _RespInfo.time_act_info.status != 5)
        {
            isShow = true;
        }

        if (btnList.Count > 0)
        {
            if (!isShow)
            {
                btnList[0].gameObject.SetActive(false);
                viewList[0].SetActive(false);
            }
            else
            {
                btnList[0].gameObject.SetActive(true);
            }
        }

        bool isbossShow = false;
        if (nGuildBossActResp != null && nGuildBossActResp.time_act_info.status != 0 && nGuildBossActResp.time_act_info.status != 5)
        {
            isbossShow = true;
        }

        if (btnList.Count > 1)
        {
            if (!isbossShow)
            {
                btnList[1].gameObject.SetActive(false);
                viewList[1].SetActive(false);
            }
            else
            {
                btnList[1].gameObject.SetActive(true);
            }
        }

        bool isGdPkShow = false;
        if (nGuildPkInfoResp != null && nGuildPkInfoResp.guild_pk_activity_info.status != 0 && nGuildPkInfoResp.guild_pk_activity_info.status != 5)
        {
            isGdPkShow = true;
        }
        if (btnList.Count > 2)
        {
            if (!isGdPkShow)
            {
                btnList[2].gameObject.SetActive(false);
                viewList[2].SetActive(false);
            }
            else
            {
                btnList[2].gameObject.SetActive(true);
            }
        }

        bool isTeamworkShow = false;
        if (nTeamworkActResp != null && nTeamworkActResp.time_act_info.status != 0 && nTeamworkActResp.time_act_info.status != 5)
        {
            isTeamworkShow = true;
        }
        if (btnList.Count > 3)
        {
            if (!isTeamworkShow)
            {
                btnList[3].gameObject.SetActive(false);
                viewList[3].SetActive(false);
            }
            else
            {
                btnList[3].gameObject.SetActive(true);
            }
        }

        bool isGuildPowerShow = false;
        if (nGuildPowerActResp != null && nGuildPowerActResp.time_act_info.status != 0 && nGuildPowerActResp.time_act_info.status != 5)
        {
            isGuildPowerShow = true;
        }
        if (btnList.Count > 4)
        {
            if (!isGuildPowerShow)
            {
                btnList[4].gameObject.SetActive(false);
                viewList[4].SetActive(false);
            }
            else
            {
                btnList[4].gameObject.SetActive(true);
            }
        }
    }



    /// <summary>
    /// 更新红点显示
    /// </summary>
    /// <param name="da"></param>
    public override void BaseUpdateData(object da)
    {
        // The argument is not used; only the hint dots are refreshed.
        UpdateShine();
    }

    private void OnTeamworkActInfoResp(params object[] args)
    {
        // The payload is taken from args[1]; a payload of another type makes the field null, and
        // the hint dots are then left unchanged.
        nTeamworkActResp = args[1] as TeamworkActResp;
        if (nTeamworkActResp != null)
        {
            UpdateShine();
        }
    }

    /// <summary>
    /// Sets hint status 1 on a tab when at least one of its entries is in state 1, otherwise 2.
    /// Each loop breaks at the first match, so the counters are only ever 0 or 1. For example, boss
    /// rewards with statuses {2, 1, 0} light tab 1, while teamwork entries all in p_state 0 leave
    /// tab 3 at 2.
    /// </summary>
    private void UpdateShine()
    {
        //是否显示红点
        int isBossShine = 0, isTeamWorkShine = 0;
        // The boss response is fetched again on every call, while the teamwork data comes from the
        // field last set by SertSunny or the protocol handler.
        nGuildBossActResp = ManagerTemplate<NewActivityManager>.instance.GetAllTimeActivityResp(4);
        if(nGuildBossActResp != null)
        {
            foreach(var item in nGuildBossActResp.time_act_info.rewards)
            {
                if(item.status == 1)
                {
                    isBossShine++;
                    break;
                }
            }
        }
        
        if(nTeamworkActResp != null)
        {
            foreach(var item in nTeamworkActResp.act_info)
            {
                if(item.p_state == 1)
                {
                    isTeamWorkShine++;
                    break;
                }
            }
        }
        if(isBossShine > 0)
        {
            btnList[1].hint.status = 1;
        }
        else
        {
            btnList[1].hint.status = 2;
        }

        if(isTeamWorkShine > 0)
        {
            btnList[3].hint.status = 1;
        }
        else
        {
            btnList[3].hint.status = 2;
        }
    }

}
