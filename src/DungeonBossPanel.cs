/*
 * Boss panel for a chapter. Init reads the award config of the chapter after curChapterNum. It
 * shows the boss textures and up to five award slots usable by the player's career.
 * ClickEnterBossHome sends the enter request for the stored chapter once the boss home is open.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DungeonBossPanel : UIViewBase {

    public UILabel nTime;

    public GameObject nTempItem;

    public List<TextureAssetLoader> nTexList;

    /// <summary>
    /// Slots are created on demand and kept, so later Init calls reuse them after hiding all of
    /// them first.
    /// </summary>
    private List<CommonItemSlot> mBossCommonItemSlotList = new List<CommonItemSlot>();

    private int mBossChapter;

    public void ClickEnterBossHome()
    {
        if (!ManagerTemplate<DungeonManager>.instance.IsOpenBossHome(7))
        {
            TipsManager.ShowTip("未到开启时间");
            return;
        }
        var req = new NetProtocol.DungeonMainLineTransferBossReq();
        req.chapter = (short)mBossChapter;
        // The request goes out through a PureMVC notification to DungeonsCommand, not through
        // ProtocolManager.
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_BOSSHOME_ENTER");
    }

    public void Init(string timeDec,int chapter,bool isCanGo,int curChapterNum)
    {
        mBossChapter = chapter;
        // The config is looked up for curChapterNum plus 1; a null result would fail at the first
        // field access below.
        Config.DungeonMainLineAward ageCfg = ManagerTemplate<DungeonManager>.instance.GetChapterAwardListByChapterNum(curChapterNum+1);


        Config.SceneTemplate mapCfg = ManagerTemplate<MapSceneManager>.instance.getMapInfo(ageCfg.bossMap);
        string mapname = "没有数据";
        if(mapCfg != null)
        {
            mapname ="[ffff00][b]"+mapCfg.sceneName;
        }

        // Counts the award slots filled so far and doubles as the index of the next slot.
        int gg = 0;
        for (int i = 0; i < mBossCommonItemSlotList.Count; i++)
        {
            mBossCommonItemSlotList[i].gameObject.SetActive(false);
        }

        for(int j = 0;j<nTexList.Count;j++)
        {
            nTexList[j].gameObject.SetActive(false);
        }
        // Boss textures beyond the number of nTexList entries are skipped.
        for(int i = 0;i<ageCfg.bossRes.Count;i++)
        {
            if(i<nTexList.Count)
            {
                nTexList[i].gameObject.SetActive(true);
                var tes = ageCfg.bossRes[i];
                nTexList[i].SetAsset(tes);
            }
        }


        for (int i = 0; i < ageCfg.bossAward.Count; i++)
        {
            var cfgEx = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(ageCfg.bossAward[i].type);
            if (cfgEx == null)
            {
                continue;
            }
            // Keeps awards for the player's career or for career 0, and stops filling after five
            // slots.
            if ((cfgEx.career == PlayerManager.me.career || cfgEx.career == 0) && gg < 5)
            {
            }
            else
            {
                continue;
            }
            // A new slot is made only when none exists at this index. Each sits 115 units right of
            // the template per index; for example, gg 2 lands at x plus 230.
            if (mBossCommonItemSlotList.Count <= gg)
            {
                Vector3 pos = nTempItem.transform.localPosition;
                pos.x = pos.x + gg * 115;
                CommonItemSlot oss = ManagerTemplate<UIManager>.instance.createItemSlot(nTempItem, UIManager.ObjectType.OT_ITEM);
                oss.gameObject.transform.localPosition = pos;

                mBossCommonItemSlotList.Add(oss);
            }
            mBossCommonItemSlotList[gg].UpdateSlotWithNum(ageCfg.bossAward[i].type, Vector3.zero, -1);
            mBossCommonItemSlotList[gg].gameObject.SetActive(true);
            mBossCommonItemSlotList[gg].border.gameObject.SetActive(true);
            gg++;
        }


        nTime.text = timeDec;
    }
}
