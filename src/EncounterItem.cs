/*
 * Shows one adventure entry: the finder's name, level, VIP and head image, the boss's health,
 * level, name and background, and a countdown. ShowInfo fills everything from an AdventureInfo and
 * stores the ids that the two buttons use. Update then counts the remaining time down locally and
 * disables the go button when it runs out.
 */
using UnityEngine;

/// <summary>
/// 奇遇Item
/// </summary>
public class EncounterItem : MonoBehaviour
{
    public UILabel nTime;
    public UILabel nBossBlood;
    public UILabel nBossLV;
    public UILabel nBossName;
    public UITexture nBossBg;
    public UISlider nBossSlider;
    public UILabel nHeroName;
    public UILabel nHeroLV;
    public UILabel nHeroVIP;
    public GameObject nMaskVip;
    public UIButton nPlayer;
    public UITexture nPlayerTex;
    public UIButton nGo;

    private long mSceneID;
    private long mPlayerID;
    /// <summary>
    /// Seconds accumulated since the countdown was last reduced.
    /// </summary>
    private float mSec;
    private Config.Cfgadventure advcfg;
    /// <summary>
    /// Remaining time; it stays 1000 until ShowInfo replaces it with ad.time.
    /// </summary>
    private double mTimeinfo = 1000;
    void Start()
    {
        //按钮监听
        Pool.GetComponent<UIEventListener>(nGo).onClick = OnClickbtnGo;
        Pool.GetComponent<UIEventListener>(nPlayer).onClick = OnClickbtnChat;
    }

    private void OnClickbtnChat(GameObject go)
    {
        // Clicking the head on one's own entry does nothing; otherwise the other player's info is
        // requested.
        if (PlayerManager.me.id == mPlayerID)
        {
            return;
        }
        ManagerTemplate<PlayerManager>.instance.ReqOtherPlayerInfo(mPlayerID);
    }

    private void OnClickbtnGo(GameObject go)
    {
        // Sends the stored adventure and player ids, then closes FloorPanel by its path.
        NetProtocol.EnterAdventureReq req = new NetProtocol.EnterAdventureReq();
        req.adven_id = mSceneID;
        req.player_id = mPlayerID;
        PureMVC.Patterns.Facade.Instance.SendNotification(global::DungeonsCommand.NAME, req, "ENCOUNTER_ENTER_REQ");
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/FloorPanel");
    }

    private Texture GetTexture(string name)
    {
        Texture s = Pool.GetPrefab("UI/Texture/Login/" + name) as Texture;
        return s;
    }

    public void ShowInfo(NetProtocol.AdventureInfo ad)
    {
        if (ad == null)
        {
            return;
        }
        advcfg = ManagerTemplate<DungeonManager>.instance.GetEncounterTemplate((int)ad.boss_info.cfg_boss_id);
        Config.MonData moncfg = ManagerTemplate<MonsterManager>.instance.getMonsterData((int)ad.boss_info.cfg_boss_id);

        mPlayerID = ad.player_info.id;
        mSceneID = ad.id;
        nHeroLV.text = ad.player_info.level.ToString();
        // The head texture name joins career and sex, so career 2 and sex 1 give HEAD_21.
        nPlayerTex.mainTexture = GetTexture("HEAD_" + ad.player_info.career.ToString() + ad.player_info.sex.ToString());
        nHeroName.text = ad.player_info.name.ToString();
        // A vip value of 98 shows the mask instead of the number.
        if (ad.player_info.vip == 98)
        {
            nMaskVip.SetActive(true);
        }
        else
        {
            nMaskVip.SetActive(false);
            nHeroVIP.text = ad.player_info.vip.ToString();
        }
        nBossBlood.text = ad.boss_info.cur_hp.ToString();
        mTimeinfo = ad.time;
        nTime.text = TimeManager.TimeFormat_Full(ad.time);

        // The float cast keeps the division fractional: 300 of 1200 hp gives 0.25.
        nBossSlider.value = (ad.boss_info.cur_hp / (float)ad.boss_info.max_hp);
        string bossbgpath = "UI/Texture/Login/" + advcfg.bossResource;
        Texture t1 = Resources.Load(bossbgpath) as Texture;
        nBossBg.mainTexture = t1;
        nBossLV.text = "Lv:" + moncfg.lv.ToString();
        nBossName.text = moncfg.name;
    }

    void Update()
    {
        if(mTimeinfo > 0)
        {
            nGo.isEnabled = true;
            mSec += Time.deltaTime;
            // Time is taken off in accumulated chunks of just over a second: when frames add up to
            // 1.02, then 1.02 is subtracted and the accumulator restarts at 0.
            if (mSec > 1)
            {
                mTimeinfo -= mSec;
                nTime.text = TimeManager.TimeFormat_Full(mTimeinfo);
                mSec = 0;
            }
        }
        else
        {
            nTime.text = TimeManager.TimeFormat_Full(0);
            nGo.isEnabled = false;
        }
    }
}
