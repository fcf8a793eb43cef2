/*
 * Shows teleport details for a main-line chapter. showTranPlane looks up the chapter's award
 * config, requests the scene's boss count, and fills in the boss name, texture and level. It then
 * lays out up to six award slots matching the player's career and starts a coroutine that polls
 * the boss status. EnterTrans later sends the transfer request for the stored chapter and line,
 * then closes the dungeons panel.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

public class DungeonTransPanel : UIViewBase {
    public GameObject nTempTrasPos;
    public BGTemplate nTemp;
    public UILabel nTransBossLable;
    public TextureAssetLoader nTranBossTex;
    public UILabel nTranBossLv;
    public UILabel nTranBossSta;
    int nLine;
    /// <summary>
    /// The chapter is zero-based here; both the award lookup and the transfer request use it plus
    /// one.
    /// </summary>
    int nCurChapterNum;
    List<CommonItemSlot> mTrasCommonItemSlotList = new List<CommonItemSlot>();


    //传送
    public void EnterTrans()
    {
        NetProtocol.DungeonMainLineTransferReq tSend = new NetProtocol.DungeonMainLineTransferReq();
        // For example, curChapterNum 0 is sent as chapter 1.
        tSend.chapter = (short)(nCurChapterNum + 1);
        tSend.line = (short)nLine;
        Facade.Instance.SendNotification(DungeonsCommand.NAME, tSend, "DUNGEONS_TRANS");
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Dungeons/DungeonsPanel");
    }


    public void showTranPlane(string name, bool isSuo, int line, int curChapterNum)
    {
        nLine = line;
        nCurChapterNum = curChapterNum;

        Config.DungeonMainLineAward tAllMonCountList = DungeonManager.instance.GetChapterAwardListByChapterNum(curChapterNum + 1);
        //请求boss数量
        NetProtocol.MapBossCountReq nMapBossCountList = new NetProtocol.MapBossCountReq();
        nMapBossCountList.scene_id = tAllMonCountList.sceneId;
        Facade.Instance.SendNotification(DungeonsCommand.NAME, nMapBossCountList, "DUNGEONS_BOSSNUMEX");

        Config.SceneMon tSceneMon = ManagerTemplate<MapSceneManager>.instance.GetSceneMonsterInfo(tAllMonCountList.mapBossid, tAllMonCountList.sceneId);
        nTransBossLable.text = tSceneMon.monname;
        string tTexStr = tAllMonCountList.mapBossres;
        nTranBossTex.SetAsset(tTexStr);
        // With no commonDropHonor entries, the level label shows "99" instead.
        if (tSceneMon.commonDropHonor.Count == 0)
        {
            nTranBossLv.text = "99";
        }
        else
        {
            nTranBossLv.text = tSceneMon.commonDropHonor[0].value.ToString();
        }
        nTranBossSta.text = "更新中...";
        // Each call to showTranPlane starts another polling coroutine.
        StartCoroutine(UpdateBossEx());
        int tItemIndex = 0;
        for (int i = 0; i < mTrasCommonItemSlotList.Count; i++)
        {
            mTrasCommonItemSlotList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < tAllMonCountList.award.Count; i++)
        {
            Config.Goodscfg tGoodCfg=  ManagerTemplate<ItemManager>.instance.GetGoodsCfg(tAllMonCountList.award[i].type);
            if (tGoodCfg == null)
            {
                continue;
            }
            // Only awards for the player's career or for career 0 are shown, and at most six; the
            // rest are skipped.
            if((tGoodCfg.career == PlayerManager.me.career || tGoodCfg.career == 0)&& tItemIndex < 6)
            {

            }
            else
            {
                continue;
            }
           
            // Slots are created on first need and reused afterwards.
            if (mTrasCommonItemSlotList.Count <= tItemIndex)
            {
                Vector3 tVector=   nTempTrasPos.transform.localPosition;
                tVector.x += tItemIndex * 110;

                // Three per row, 110 apart; index 4 goes to x+440-330 = x+110 and y-115, the
                // second slot of the second row.
                if (tItemIndex >= 3)
                {
                    tVector.x -= 330;
                    tVector.y -= 115;
                }

                CommonItemSlot tCommonItemSlot = ManagerTemplate<UIManager>.instance.createItemSlot(nTempTrasPos, UIManager.ObjectType.OT_ITEM);
                tCommonItemSlot.gameObject.transform.localPosition = tVector;
                mTrasCommonItemSlotList.Add(tCommonItemSlot);
            }
            mTrasCommonItemSlotList[tItemIndex].UpdateSlotWithNum(tAllMonCountList.award[i].type, Vector3.zero);

            mTrasCommonItemSlotList[tItemIndex].border.gameObject.SetActive(true);
            mTrasCommonItemSlotList[tItemIndex].gameObject.SetActive(true);

            tItemIndex ++;
        }
        nTemp.SetTitle(name);
    }
    /// <summary>
    /// After 0.3 seconds, checks every frame: a count above 0 shows green not-killed, 0 shows
    /// yellow killed, and a negative count shows the updating text.
    /// </summary>
    IEnumerator UpdateBossEx()
    {
        yield return new WaitForSeconds(0.3f);
        while (true)
        {
            if (ManagerTemplate<DungeonManager>.instance.nMapBossExCount != null)
            {
                if (ManagerTemplate<DungeonManager>.instance.getBossExCount(3) > 0)
                {
                    nTranBossSta.text = "[00ff00]未击杀[-]";
                }
                else if (ManagerTemplate<DungeonManager>.instance.getBossExCount(3) == 0)
                {
                    nTranBossSta.text = "[ffff00]已击杀[-]";
                }
                else
                {
                    nTranBossSta.text = "更新中...";
                }
            }
            yield return 0;
        }
    }
}
