/*
 * Builds one list entry per row of the boss home table and keeps the rows and their entries in two
 * lists that share the same indexes. It then polls until the dungeon manager holds boss data, and
 * fills each entry's boss count from it. Clicking an entry calls ShowTransPanel, which stores the
 * choice in nSelect. The transfer panel later calls OpenBossHome, which checks time, level and
 * item cost for that row before sending the enter request.
 */
using System.Collections.Generic;

using NetProtocol;
using Config;
using PrireLin.Managers;
using UnityEngine;

public class BossHome2 : MonoBehaviour {

    public GameObject mItemTemple;

    public UIGrid mItemGrid;

    private List<CfgBossHome> mHomeInfoList = new List<CfgBossHome>();

    private List<BossHomeItem> mItemList = new List<BossHomeItem>();

    public int nSelect;

    public BossHomeTransPanel mTranPanel;

    public UILabel mDescRight;

    public UILabel mDescButtom;

    void Start () {
        // The template is hidden so that only its clones show in the grid; each clone is switched
        // on explicitly below.
        mItemTemple.gameObject.SetActive(false);
        BossHomeDataTbl bhdt = ManagerTemplate<DataManager>.instance.GetData<BossHomeDataTbl>(ResConfig.BOSS_HOME_DATA_TBL);
        int nCount = bhdt.data.Count;
        for(int i=0;i<nCount;i++)
        {
            CfgBossHome cbh = bhdt.data[i];


            mHomeInfoList.Add(cbh);

            GameObject go = NGUITools.AddChild(mItemGrid.gameObject, mItemTemple);
            go.SetActive(true);
            BossHomeItem bossItem = go.GetComponent<BossHomeItem>();
            bossItem.SetInfo(cbh);
            bossItem.index = i;
            bossItem.bossHome = this;
            mItemList.Add(bossItem);

            if(i==0)
            {
                // Only the first row's description is shown. It is split on the full-width
                // semicolon; every part but the last goes to the right label, one per line, and
                // the last goes to the bottom label, so "a；b；c" gives "a\nb\n" and "c".
                string[] descs = cbh.desc.Split('；');
                int descCount = descs.Length;
                mDescRight.text = string.Empty;
                int j = 0;
                for (j = 0; j < descCount - 1; j++)
                {
                    mDescRight.text += descs[j] + "\n";
                }
                mDescButtom.text = descs[j];
            }
        }
        mItemGrid.Reposition();
        // Asks the server for boss counts, then retries UpdateBossCount after 1 second and every
        // 0.5 seconds until the reply has been stored.
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_DUNGEON_EXPEDTION_BOSS_INFO, null);
        InvokeRepeating("UpdateBossCount", 1, 0.5f);
    }

    void OnEnable()
    {
        ProtocolManager.instance.SendMessage((short)ENetProtocol.CS_DUNGEON_EXPEDTION_BOSS_INFO, null);
        InvokeRepeating("UpdateBossCount", 1, 0.5f);
        //更新小红点
        ManagerTemplate<RedPointManager>.instance.updateRedPoint("FB_BOSS_HOME", 0);
    }

    public void UpdateBossCount()
    {
        if (ManagerTemplate<DungeonManager>.instance.nOmbc != null)
        {
            int nCount = mHomeInfoList.Count;
            for (int i = 0; i < nCount; i++)
            {
                CfgBossHome cbh = mHomeInfoList[i];
                BossHomeItem bossItem = mItemList[i];
                int nBossCount = GetBossCount(cbh.scene);
                bossItem.SetBossCount(nBossCount);
            }
            // Cancelling by name stops every pending repeat, including the one added when OnEnable
            // and Start both run on first activation.
            CancelInvoke("UpdateBossCount");
        }
    }

    public int GetBossCount(int sceneID)
    {
        // Sums only the first entry whose scene matches and counts only monsters whose data type
        // is 3. With a type-3 boss of 2 and another type of 5 it returns 2; an unknown scene gives
        // 0.
        foreach (SceneLineBossTypeNum bossType in ManagerTemplate<DungeonManager>.instance.nOmbc.boss)
        {
            if (bossType.scene_id == sceneID)
            {
                int c = 0;
                foreach(BossTypeNum num in bossType.boss)
                {
                    Config.MonData mon = ManagerTemplate<MonsterManager>.instance.getMonsterData(num.type);
                    if(mon.type == 3)
                    {
                        c += num.num;
                    }
                }
                return c;
            }
        }
        return 0;
    }

    public void ShowTransPanel(int index)
    {
        mTranPanel.Show(mHomeInfoList[index], this);
        nSelect = index;
    }

    public void OpenBossHome()
    {
        System.DateTime dt = System.DateTime.Now;
        // Time of day as an HHMM number, so 14:05 becomes 1405; the check below is inclusive at
        // both ends.
        int n = (dt.Hour * 100 + dt.Minute);
        int nStart = mHomeInfoList[nSelect].enterTime.start;
        int nStop = mHomeInfoList[nSelect].enterTime.stop;
        if(n < nStart || n > nStop)
        {
            TipsManager.ShowTip("未到开启时间");
            return;
        }
        if(PlayerManager.me.lv < mHomeInfoList[nSelect].level)
        {
            TipsManager.ShowTip("等级不足");
            return;
        }
        int nCost = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(mHomeInfoList[nSelect].cost.type);
        if (nCost < mHomeInfoList[nSelect].cost.num)
        {
            TipsManager.ShowTip("物品不足");
            return;
        }

        DungeonMainLineTransferBossReq req = new DungeonMainLineTransferBossReq();
        req.chapter = (short)mHomeInfoList[nSelect].id;
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_BOSSHOME_ENTER");
    }
}
