/*
 * Shows one guild boss dungeon card, with its title, boss picture, killer, reward items and the
 * challenge and reward buttons. SetData receives a progress record from GuildBossView and shows or
 * hides the buttons from its finish, open, reward and entry counts. The fight and reward clicks
 * send protocol messages; after a reward request, the button is re-enabled after a delay depending
 * on the progress data held at that moment.
 */
using UnityEngine;
using PureMVC.Patterns;
using NetProtocol;
using Config;
using PrireLin.Managers;



public class GuildBossItem : MonoBehaviour
{
    public UIButton btnGetReward;
    public UIButton btnStartFight;
    public UIButton btnStartFightGrey;

    public UILabel txtTitle;

    public UILabel txtKiller;

    public UILabel txtGetTips;

    public UITexture txtBossView;

    public UIGrid gridItemList;

    public GameObject itemTemplate;

    public UISprite spTipsIcon;

    /// <summary>
    /// curData is replaced on every SetData and read later by the click handlers and CheckSuccess.
    /// configData is looked up from its cfg_id.
    /// </summary>
    private GuildDungeonProgress curData;
    private GuildDungeon configData;
    private bool isItemListInited = false;
	void Start ()
    {
        Pool.GetComponent<UIEventListener>(btnGetReward).onClick = OnClickedGetReward;
        Pool.GetComponent<UIEventListener>(btnStartFight).onClick = OnStartFight;
        Pool.GetComponent<UIEventListener>(btnStartFightGrey).onClick = OnStartFightGrey;
	}
       
    public void SetData(GuildDungeonProgress data)
    {        
        curData = data;
        configData = ManagerTemplate<GuildManager>.instance.GetBossDungeonCfgById(curData.cfg_id);
        txtTitle.text = configData.bossName;
        txtBossView.mainTexture = GetTexture(configData.bossStr);
        // The tip icon appears for finished bosses and for bosses not yet open, using one sprite
        // for each case.
        spTipsIcon.gameObject.SetActive(curData.is_finish == 1 || curData.is_open == 0);
        if(curData.is_finish == 1 || curData.is_open == 0)
        {
            spTipsIcon.spriteName = curData.is_finish == 1 ? "GG_AN_19" : "GG_AN_20";
        }
        string killerName = curData.killer == string.Empty ? "???" : curData.killer;
  
        txtKiller.text = "击杀者：" + killerName;
        // The fight button needs all of these: not finished, open, and enter_times below
        // total_times.
        btnStartFight.gameObject.SetActive(curData.is_finish == 0 && curData.is_open == 1 && curData.enter_times < curData.total_times);
        btnGetReward.gameObject.SetActive(curData.is_finish == 1 && curData.is_rewarded == 0);
        // The grey fight button is forced off only while a reward is waiting, and forced on only
        // when the conditions below hold; otherwise it keeps its previous state.
        if (curData.is_finish == 1 && curData.is_rewarded == 0)
        {
            btnStartFightGrey.gameObject.SetActive(false);
        }
        txtGetTips.gameObject.SetActive(curData.is_finish == 1 && curData.is_rewarded == 1);
        if (curData.enter_times >= 3 && curData.is_open == 1 && !btnGetReward.gameObject.activeSelf)
        {
            btnStartFightGrey.gameObject.SetActive(true);
        }
        UpdateItemList();

        // Unity's Awake runs before any data is set and returns early, so it is called again here
        // to apply the gray look once curData exists.
        Awake();
    }

    void UpdateItemList()
    {
        // Reward slots are built only on the first SetData, from that call's config. GuildBossView
        // keeps one item per cfg_id, so the rewards stay valid.
        if(isItemListInited)
        {
            return;
        }
        isItemListInited = true;
        foreach (GuildDungeonRewardItem rewardItem in configData.finishRewards)
        {
            CommonItemSlot curItem = (CommonItemSlot)ManagerTemplate<UIManager>.instance.CreateUIView(UIManager.ObjectType.OT_ITEM, gridItemList.gameObject);
            curItem.UpdateSlotWithLocalNameLabel(rewardItem.itemId, rewardItem.num, base.gameObject, true);
            curItem.border.gameObject.SetActive(true);
        }
        gridItemList.Reposition();
        itemTemplate.SetActive(false);
    }

    Texture GetTexture(string name)
    {
        Texture icon = Pool.GetPrefab("UI/Texture/Login/" + name) as Texture;
        return icon;
    }

    void Awake()
    {
        if (curData == null)
        {
            return;
        }
         // The card is grayed only when the boss is neither open nor finished.
         base.gameObject.GetComponent<GrayItem>().playGray(curData.is_open == 0 && curData.is_finish == 0);   
    }

    void OnStartFight(GameObject go)
    {
        if (ManagerTemplate<GuildManager>.instance.bossDungeonResp != null)
        {
            int num = 0;
            foreach (GuildDungeonProgress gdp in ManagerTemplate<GuildManager>.instance.bossDungeonResp.boss_list)
            {
                // If no entry matches curData, num stays 0 and the tip reads as the first
                // challenge.
                if (gdp == curData)
                {
                    num = gdp.enter_times;
                }
            }
            
            num++;            
            string tipStr = "今日第" + num + "次挑战该副本";
            TipsManager.ShowTip(tipStr);
        }

        // The fight message is sent even when there is no boss response to build the tip from.
        ProtocolManager.instance.SendMessage(40051, null);
    }

    void OnStartFightGrey(GameObject go)
    {
        TipsManager.ShowTip("今日挑战已达上限");
    }

    void OnClickedGetReward(GameObject go)
    {
        // Disabling the button blocks repeated requests. After 2 seconds, CheckSuccess re-enables
        // it only if the current data still shows the boss finished and unrewarded.
        btnGetReward.isEnabled = false;
        GuildRewardReq grr = new GuildRewardReq();
        grr.cfg_id = curData.cfg_id;
        ProtocolManager.instance.SendMessage(40059, grr);
        Invoke("CheckSuccess", 2.0f);
    }

    void CheckSuccess()
    {
        btnGetReward.isEnabled = (curData.is_finish == 1 && curData.is_rewarded == 0);
    }
}
