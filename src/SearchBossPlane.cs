/*
 * Boss search panel: on init it sends a request, builds one pooled row for each entry in
 * DungeonManager's boss table and selects the first row. Selecting a row shows the boss name,
 * value, picture and up to six rewards usable by the player's career, and moves the highlight onto
 * that row. UpdateBoss refreshes each row's kill status, and EnterDungeon opens the UI that the
 * selected boss's scene maps to.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PrireLin.Managers;

public class SearchBossPlane : Panel {
    public GameObject nItemPos=null;
    public GameObject nTempSearchBossBt = null;
    public GameObject nTempSelectObje = null;
    public UILabel nBossName = null;
    public UILabel nValueLab = null;   
    public UITexture nTex = null;
    
    //选中副本数据
    private BossSearchData mBossSearchData = null;
    //副本数据集
    private List<SearchBossBt> nSearchBossBtList = new List<SearchBossBt>();
    //奖励
    private List<CommonItemSlot> mCommonItemSlotList = new List<CommonItemSlot>();
    /// <summary>
    /// Reads the data stored by ClickSeachBt, so a row must have been selected first; _Init selects
    /// the first row.
    /// </summary>
    public void EnterDungeon()
    {
        string uiName = string.Empty;
        string dungeonTypeDescriptionName = string.Empty;

        // When no UI can be found for the scene, tip 366 is shown with the first character of the
        // description; otherwise that panel opens.
        if(!DungeonManager.instance.GetUIFunType(mBossSearchData.sceneId, out uiName, out dungeonTypeDescriptionName))
        {
            TipsManager.ShowTip(366, dungeonTypeDescriptionName.Substring(0, 1));
            return;
        }


        //检测成功
        ManagerTemplate<UIManager>.instance.ShowUIPanel(uiName, true, dungeonTypeDescriptionName, 0, null, 100);

    }
    public void ClickSeachBt(SearchBossBt sbb)
    {
        mBossSearchData = sbb.nBossSearchData;
        nBossName.text = mBossSearchData.bossName;
        nValueLab.text = mBossSearchData.bossValue.ToString();
        // The picture is loaded from Resources by boss ID and assigned even when the load finds
        // nothing.
        string url = "UI/Texture/Login/" + mBossSearchData.bossId;
        Texture tex = Resources.Load(url) as Texture;
        nTex.mainTexture = tex;
        nTempSelectObje.transform.localPosition = sbb.gameObject.transform.localPosition;
        for (int i = 0; i < mCommonItemSlotList.Count; i++)
        {
            mCommonItemSlotList[i].gameObject.SetActive(false);
        }
        int size = 0;
        for (int i = 0; i < mBossSearchData.bossItems.Count; i++)
        {
            Goodscfg goods = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(mBossSearchData.bossItems[i]);
            // Rewards without a config or meant for another career are skipped, with career 0
            // matching any career; at most six are shown.
            if ((goods != null) &&
                ((goods.career == PlayerManager.me.career || goods.career == 0))
                &&(size<6))
            {
            }
            else
                continue;

            // Reward slots are pooled by shown position, so size indexes them.
            CommonItemSlot cis = null;
            //如果物品不够则创建
            if (size >= mCommonItemSlotList.Count)
            {
                //创建装备
                cis = ManagerTemplate<UIManager>.instance.createItemSlot(nItemPos, UIManager.ObjectType.OT_ITEM);
                mCommonItemSlotList.Add(cis);
                // New slots are offset 110 units per position, for example 330 for the fourth;
                // reused slots keep the position they already have.
                cis.gameObject.transform.localPosition = cis.gameObject.transform.localPosition +  new Vector3(size * 110, 0, 0);
            }
            else
            {
                cis = mCommonItemSlotList[size];
            }
            cis.gameObject.SetActive(true);
            cis.UpdateSlotWithNum(mBossSearchData.bossItems[i], new Vector3(52f,200f,0f) ,-1);
            size ++;
        }
    }
    public void UpdateBoss()
    {
        for (int i = 0; i < nSearchBossBtList.Count; i++)
        {
            nSearchBossBtList[i].updateInfo();
        }
    }
    /// <summary>
    /// Sends the protocol request, then shows one row per boss table entry, reusing pooled rows by
    /// index.
    /// </summary>
    override protected void _Init()
    {
        //请求信息
        PrireLin.Managers.ProtocolManager.instance.SendMessage(12607);        
        nTempSearchBossBt.SetActive(false);
        for (int i = 0; i < DungeonManager.instance.nBSDTbl.data.Count; i++)
        {
            BossSearchData bsd = DungeonManager.instance.nBSDTbl.data[i];
            
            GameObject ob = null;
            SearchBossBt sbb = null;
        
            if (nSearchBossBtList.Count <= i)
            {

             
                // Each new row sits 60 units below the template per index, so row 3 is 180 units
                // lower.
                Vector3 v = nTempSearchBossBt.transform.localPosition;
                v.y -= (i) * 60;
                ob = Instantiate(nTempSearchBossBt) as GameObject;
                ob.transform.parent = nTempSearchBossBt.transform.parent;
                ob.transform.localPosition = v;
                ob.transform.localScale = nTempSearchBossBt.transform.localScale;
                sbb = ob.GetComponent<SearchBossBt>();
                nSearchBossBtList.Add(sbb);
            }
            else
            {
                ob = nSearchBossBtList[i].gameObject;
                sbb = nSearchBossBtList[i];
            }
            ob.SetActive(true);
            sbb.setInfo(bsd,i);
            // The first row is selected at once so the detail area and the selected data are
            // filled.
            if (i == 0)
                ClickSeachBt(sbb);
        }
    }
}
