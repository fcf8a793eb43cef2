/*
 * Lists every boss row from DungeonManager's boss search table, keeps one row highlighted, and
 * shows the selected boss's reward items filtered to the player's career and sex. Start clones the
 * row template and selects row 0. A row click comes back through ClickSeachBt, which moves the
 * highlight and rebuilds the rewards. Start and OnEnable both request the boss search list from
 * the server. UpdateData refreshes every row's timer and redraws the current selection.
 * OnClickEnter opens the panel that DungeonManager maps to the selected scene.
 */
using PrireLin.Managers;
using UnityEngine;
using System;
using System.Collections.Generic;
using PelriZo;
using Config;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using NetProtocol;
using JaldeLio.Manager;
using Object = UnityEngine.Object;

public class BossSearchView : UIViewBase, IViewDataUpdate
{
    public GameObject nTempSearchBossBt;
    public GameObject nTempSelectObje;
    public GameObject nTempTrasPos;
    public GameObject nTipPos;

    public UIButton btnEnter;

    BossSearchData mBossSearchData;
    BossSearchBtn curSelectBtn;
    List<BossSearchBtn> nSearchBossBtList = new List<BossSearchBtn>();

    /// <summary>
    /// This is a pool of reward slots reused by position; hidden slots stay in the list for the
    /// next selection.
    /// </summary>
    private List<CommonItemSlot> mCommonItemSlotList = new List<CommonItemSlot>();

    public void OnClickEnter(GameObject obj)
    {
        string cPath = string.Empty;
        string funName = string.Empty;
        // When DungeonManager reports the scene's function as unavailable, a tip is shown with the
        // first character of funName and no panel opens.
        if (ManagerTemplate<DungeonManager>.instance.GetUIFunType(mBossSearchData.sceneId, out cPath, out funName) == false)
        {
            TipsManager.ShowTip(366, new string[] { funName.Substring(0, 1) });
            return;
        }
        ManagerTemplate<UIManager>.instance.ShowUIPanel(cPath, true, funName);
    }

    public void ClickSeachBt(BossSearchBtn sbb)
    {
        curSelectBtn = sbb;
        mBossSearchData = sbb.nBossSearchData;
        nTempSelectObje.transform.localPosition = sbb.gameObject.transform.localPosition;

        // Every pooled slot is hidden first, so a boss with fewer rewards than the previous one
        // leaves no stale icons.
        for (int i = 0; i < mCommonItemSlotList.Count; i++) mCommonItemSlotList[i].gameObject.SetActive(false);

        int addnumb = 0;
        for (int i = 0; i < mBossSearchData.bossItems.Count; i++)
        {
            Config.Goodscfg gs = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(mBossSearchData.bossItems[i]);
            if (gs == null) continue;
            // A career or sex of 0 in the goods config matches any player. Any other mismatch
            // skips the item without using a slot.
            if (gs.career != PlayerManager.me.career && gs.career != 0) { continue; }
            if (gs.sex != PlayerManager.me.sex && gs.sex != 0) { continue; }

            CommonItemSlot slot = null;
            if (mCommonItemSlotList.Count > addnumb)
            {
                slot = mCommonItemSlotList[addnumb];
            }
            else
            {
                slot = ManagerTemplate<UIManager>.instance.createItemSlot(nTempTrasPos, UIManager.ObjectType.OT_ITEM);
                mCommonItemSlotList.Add(slot);
                // The x offset is applied only when the slot is created, so slot n sits n*110
                // units right of nTempTrasPos (the third slot at +220) and keeps that place when
                // reused.
                slot.gameObject.transform.localPosition += new Vector3((float)addnumb * 110, 0, 0);
            }
            slot.gameObject.SetActive(true);
            // Item tips open 100 units left of nTipPos.
            slot.UpdateSlotWithNum(mBossSearchData.bossItems[i], nTipPos.transform.localPosition + Vector3.left * 100, -1, null, true);
            addnumb++;
        }
    }


    void OnEnable()
    {
        ProtocolManager.instance.SendMessage((int)MessageID.MSG_GET_BOSSSEARCH_LIST, null);
    }

    public void UpdateBoss()
    {
        for (int i = 0; i < nSearchBossBtList.Count; i++) nSearchBossBtList[i].updateInfo();
    }

    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnEnter).onClick = OnClickEnter;
        ProtocolManager.instance.SendMessage((int)MessageID.MSG_GET_BOSSSEARCH_LIST, null);
        nTempSearchBossBt.SetActive(false);
        for (int i = 0; i < ManagerTemplate<DungeonManager>.instance.nBSDTbl.data.Count; i++)
        {
            BossSearchData bsdata = ManagerTemplate<DungeonManager>.instance.nBSDTbl.data[i];

            GameObject go = null;
            BossSearchBtn itm = null;

            if (nSearchBossBtList.Count <= i)
            {
                Vector3 p = nTempSearchBossBt.transform.localPosition;
                // Rows stack downward 60 units apart, so row 3 sits 180 units below the template.
                p.y -= i * 60;
                go = (GameObject)Instantiate(nTempSearchBossBt);
                go.transform.parent = nTempSearchBossBt.transform.parent;
                go.transform.localPosition = p;
                go.transform.localScale = nTempSearchBossBt.transform.localScale;
                itm = go.GetComponent<BossSearchBtn>();
                nSearchBossBtList.Add(itm);
            }
            else
            {

                go = nSearchBossBtList[i].gameObject;
                itm = nSearchBossBtList[i];
            }
            go.SetActive(true);
            // The row index doubles as the parity key that decides whether the row's mask shows.
            itm.setInfo(bsdata, i);
            // Selecting row 0 here fills the reward area before any click.
            if (i == 0) ClickSeachBt(itm);
        }
    }
    public bool UpdateData(params object[] args)
    {
        UpdateBoss();
        // Running ClickSeachBt again on the stored button redraws the rewards for the current
        // selection with fresh data.
        if (curSelectBtn != null) ClickSeachBt(curSelectBtn);

        return true;
    }
    public void setInfo()
    {
        UpdateData();
    }
}
