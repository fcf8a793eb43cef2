/*
 * One row of the boss search list: setInfo fills the labels from a BossSearchData and shades even
 * rows, updateInfo sets the kill status from DungeonManager, and a click hands the row to its
 * SearchBossPlane.
 */
using UnityEngine;
using Config;
public class SearchBossBt : MonoBehaviour
{
    public SearchBossPlane nSbp=null;
    public UILabel nBossName = null;
    public UILabel nBossLv = null;
    public UILabel nTime = null;
    public UILabel nSta = null;
    public UILabel nPosDec = null;
    public BossSearchData nBossSearchData = null;
    public GameObject mMask;
    public void updateInfo()
    { 
        int maxHp=0;
        // A false result from isKillBoss shows killed in red; a true result shows not killed in
        // green.
        if (!DungeonManager.instance.isKillBoss(nBossSearchData.sceneId,nBossSearchData.bossType, out maxHp))
        {
            nSta.text = "[ff0000]已击杀";
        }
        else
        {
            nSta.text = "[00ff00]未击杀";
        }
    }

    public void setInfo(BossSearchData bsd,int key)
    {
        nBossSearchData = bsd;
        nBossName.text = bsd.bossName;
        nBossLv.text = bsd.bossLeve;
        nTime.text = bsd.bossTime;
        nPosDec.text = bsd.bossDec;
        // Placeholder status until updateInfo runs.
        nSta.text = "更新中";
        // The mask is on for even keys, which gives alternating row shading.
        mMask.gameObject.SetActive(key % 2 == 0);
    }
    public void OnClick()
    {
        nSbp.ClickSeachBt(this);
    }
}
