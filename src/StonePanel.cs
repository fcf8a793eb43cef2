/*
 * Drives the gem inlay view for one equipment column. It keeps a row of socket cells
 * (mMyStoneList) and a page of backpack gem cells (mBackStoneList), both cloned from nTempSteonBt.
 * UpdateItem is the entry point: it stores the column and the equipped item, rebuilds both grids,
 * and re-selects a socket, whose StoneBt.ClickBt calls back into ClickBt here. Selecting a socket
 * refills the gem page, filtered by that socket's allowed types, and sets the action label and
 * cost. Selecting a gem decides between inlay and replace. ClickStoneBT then sends a tear-down or
 * mosaic request, and every path assumes nGemstoneInfoResp is already loaded.
 */
using NetProtocol;
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using System.Linq;
using PrireLin.Managers;
using StormEngine;
using QCInterface;
using Config;

public class StonePanel : UIViewBase {

    public StoneBt nTempSteonBt;
    public GameObject nPosMyItem;
    public GameObject nBackPosItem;
    public UILabel nTiShiLab;
    public UILabel nBtName;
    public GameObject nMyItemSpr;
    public GameObject nBackItemSpr;
    private int mCurslotType;
    private InvGameItem mCurGoodId;
    private List<StoneBt> mMyStoneList = new List<StoneBt>();
    private List<StoneBt> mBackStoneList = new List<StoneBt>();
    private InvGameItem nInvGameItem;
    private StoneBt mCurClickStoneBt;
    private StoneBt mCurBackBt;
    public GameObject tipPos0;
    public GameObject tipPos2;
    public GameObject helpPos;
    private int mCurYe;
    public UILabel nYe;
    private int mCurSelectType =-1;
    public UIButton nBt;

    /// <summary>
    /// True when the last UpdateItem received an equipped item; StoneBt uses this to pick its tip.
    /// </summary>
    public bool isHaveGoods()
    {
        return mCurGoodId != null;
    }
    /// <summary>
    /// Does nothing until the gem info response exists. Otherwise it opens column 1 with
    /// getMyEquip(1) when any equipment is worn, and with no item when none is; num -1 keeps
    /// mCurSelectType.
    /// </summary>
    void OnEnable()
    {
        if (ManagerTemplate<PlayerManager>.instance.nGemstoneInfoResp==null)
        {
            return;
        }
        if (ManagerTemplate<ItemManager>.instance.EquipList.Count>0)
        {
            UpdateData(1, ManagerTemplate<ItemManager>.instance.getMyEquip(1), -1);
        }else
        {
            UpdateData(1, null, -1);
        }

    }
    /// <summary>
    /// Forwards a step of 1 or 2, together with mCurSelectType, to the RoleInfoView of
    /// RoleComPanel, but only if that panel is found.
    /// </summary>
    private void ClickTpe(int i)
    {
        RoleComPanel rp = ManagerTemplate<UIManager>.instance.getPanel("UI/Prefab/BackPack/RoleComPanel") as RoleComPanel;
        if (rp)
        {
            RoleInfoView riv = rp.GetComponentInChildren<RoleInfoView>();
            if (riv != null)
            {
                riv.UpdateCome((byte)i, mCurSelectType);
            }
        }
    }
    public void ClickSBL()
    {
        ClickTpe(1);
    }
    public void ClickSBR()
    {
        ClickTpe(2);
    }
    public void ClickHelp()
    {
        TextTip tip = TextTip.show("[00ff00]                                   镶嵌玩法介绍:[-]\n\n  1、宝石镶嵌后不会掉落；\n  2、每次镶嵌需要花费少许绑定金币\n  3、可以通过熔炉将低级宝石升阶到更高级宝石\n  4、每个装备位都需要角色达到一定等级才能开启宝石镶嵌\n  5、没有穿戴装备时，即使在该装备位上镶嵌了宝石，也是不生效的\n  6、除七彩宝石外，每个装备位只能镶嵌同一种颜色的宝石1个\n  7、提升所穿的装备品质，可以激活该装备位的额外镶嵌孔\n  8、每一种宝石都有多种属性选择，请自由选择搭配\n\n",
            helpPos.transform, helpPos.transform.position, false);
        tip.gameObject.transform.localPosition = Vector3.zero;

    }
    /// <summary>
    /// Previous page; it stops at page 0. A socket must be selected, because UpdateStone reads
    /// mCurClickStoneBt. Clicking the first gem cell with null then re-selects that cell without
    /// tips.
    /// </summary>
    public void ClickLife()
    {
        if (mCurYe>0)
        {
            mCurYe--;
            UpdateStone(mCurClickStoneBt.mGCMC.gemstoneType);
            mBackStoneList[0].ClickBt(null);
        }
    }
    /// <summary>
    /// There is no upper bound here; UpdateStone pulls mCurYe back by one when the page would start
    /// past the last gem.
    /// </summary>
    public void ClickRight()
    {
        mCurYe++;
        UpdateStone(mCurClickStoneBt.mGCMC.gemstoneType);
        mBackStoneList[0].ClickBt(null);
    }
    /// <summary>
    /// An id of 0 refreshes the current column and item and ignores goodid; a num above -1 replaces
    /// mCurSelectType.
    /// </summary>
    public void UpdateData(int id,InvGameItem goodid,int num=-1)
    {
        if (num>-1)
        {
            mCurSelectType = num;
        }
        if (id==0)
        {
            UpdateItem(mCurslotType, mCurGoodId);
        }else
        {
             UpdateItem(id, goodid);
        }
    }
    /// <summary>
    /// The tip's action button runs the same request as the main button, then closes the tips.
    /// </summary>
    private void ClickTipsBt(string key, NewNormalTips nnt)
    {
        
            ClickStoneBT();
            ManagerTemplate<UIManager>.instance.CloseTips();
    }
    /// <summary>
    /// A filled socket with no gem chosen sends a tear-down request for that cell and column. Any
    /// chosen gem sends a mosaic request, whether the socket is filled or empty. An empty socket
    /// with no gem chosen sends nothing.
    /// </summary>
    public void ClickStoneBT()
    {
        if (mCurClickStoneBt != null)
        {
            if (mCurClickStoneBt.mGCI.goods_id!=0&&nInvGameItem==null)
            {
                TearDownGemstoneReq he = new TearDownGemstoneReq();
                he.cell = mCurClickStoneBt.mGCI.cell;
                he.column = (short)mCurslotType;
                ProtocolManager.instance.SendMessage<TearDownGemstoneReq>(15809, he);
            }
            else if (nInvGameItem!=null)
            {
                MosaicGemstoneReq mgr = new MosaicGemstoneReq();
                mgr.cell = mCurClickStoneBt.mGCI.cell;
                mgr.column = (short)mCurslotType;
                mgr.goodsid = nInvGameItem.miteminfo.id;
                ProtocolManager.instance.SendMessage<MosaicGemstoneReq>(15808, mgr);
            }
            
        }
    }
    /// <summary>
    /// Rebuilds the current page of backpack gems. The filter reads the selected socket directly,
    /// and mBackStoneList needs at least ten cells.
    /// </summary>
    private void UpdateStone(List<StoneGoodsSubtype> type)
    {
        List<InvGameItem> nl = new List<InvGameItem>();
        nl.AddRange(ManagerTemplate<ItemManager>.instance.getTypeItem(31, 0));
        int ma = 1;
        if (nl.Count > 0)
        {
            // Page count rounds up; for example, 23 gems give (22)/10+1 = 3 pages, and 0 gems
            // still count as 1 page.
            ma = (nl.Count - 1) / 10 + 1;
        }
        for (int i = 0; i < mBackStoneList.Count; i++)
        {
            mBackStoneList[i].Clear();
        }
        // Steps back one page when the current one would start past the end; for example, 20 gems
        // with mCurYe 2 give 20 >= 20, so mCurYe becomes 1.
        if (mCurYe*10>= nl.Count)
        {
            if (mCurYe>0)
            {
                mCurYe--;
            }

        }
        nYe.text = (mCurYe+1).ToString()+"/"+ma.ToString();
        int k = 0;
        for (int i = 0; i < nl.Count; i++)
        {
            // Page 1 covers indices 10 to 19, and k restarts at 0, so those gems fill cells 0 to
            // 9.
            if (i>= mCurYe*10&&i<(mCurYe+1)*10)
            {
                // A gem stays enabled only if its subtype matches any type allowed by the selected
                // socket.
                bool isDisabled = true;
                for (int j = 0; j < mCurClickStoneBt.mGCMC.gemstoneType.Count; j++)
                {
                    if (nl[i].itemcfg.subtype == mCurClickStoneBt.mGCMC.gemstoneType[j].type)
                    {
                        isDisabled = false;
                    }
                }
                mBackStoneList[k++].SetInfo(0, nl[i], false, isDisabled);
            }
        }
    }
    /// <summary>
    /// Socket cells carry mGCI, while gem cells do not, because Clear nulls it and SetInfo never
    /// sets it. nli collects the item ids for the compare tip, and its last entry is the one that
    /// ShowTips displays.
    /// </summary>
    public void ClickBt(StoneBt sb,bool isShowTips,bool isUsable=true)
    {
        List<long> nli = new List<long>();
        if (sb.mGCI!=null)
        {
            mCurClickStoneBt = sb;
            UpdateStone(mCurClickStoneBt.mGCMC.gemstoneType);
            
            // An empty socket gets the inlay label.
            if (mCurClickStoneBt.mGCI.goods_id==0)
            {
                nBtName.text = "镶 嵌";
                string nStr = "无消耗";
                // The cost is the first mosaicCost entry. It is shown in green when bind_coin
                // covers it and in red otherwise. From 10000 upward it is shown in ten-thousands
                // with one decimal, so 25000 becomes "2.5" followed by the unit character.
                int money = 0;
                if (sb.mGCMC.mosaicCost.Count > 0)
                {
                    money = sb.mGCMC.mosaicCost[0].value;
                    nStr = money.ToString()+string.Empty;
                }
                string nColor = "[ff0000]";
                if (PlayerManager.me.bind_coin>= money)
                {
                    nColor = "[00ff00]";
                }
                if (money>=10000)
                {
                    float mon = money/(float)10000;
                    nStr = mon.ToString("#0.0") + "万";
                }
                nTiShiLab.text = "[f4a100]镶嵌消耗      [-]" + nColor+nStr;
            }else
            {
                // A filled socket gets the tear-down label, priced from tearDownCost; on a real
                // tap, the installed gem's id is queued for the tip.
                string nStr = "无消耗";
                int money = 0;
                if (sb.mGCMC.tearDownCost.Count > 0)
                {
                    money = sb.mGCMC.tearDownCost[0].value;
                    nStr = money.ToString()+string.Empty;
                }
                if (money >= 10000)
                {
                    float mon = money / (float)10000;
                    nStr = mon.ToString("#0.0") + "万";
                }
                string nColor = "[ff0000]";
                if (PlayerManager.me.bind_coin >= money)
                {
                    nColor = "[00ff00]";
                }
                nBtName.text = "拆 除";
                nTiShiLab.text = "[f4a100]拆除消耗      [-]" + nColor + nStr;
                if (isShowTips)
                {
                    nli.Add(mCurClickStoneBt.mGCI.goods_id);
                }
            }
            // Selecting a socket drops any chosen gem, so the next action inlays into or tears
            // down this socket.
            mCurBackBt = null;
            nInvGameItem = null;
        }else
        {
            mCurBackBt = sb;
            nInvGameItem = sb.mInvGameItem;
            // A disabled gem counts as no gem, both for the button and for the request.
            if (!isUsable)
            {
                nInvGameItem = null;
            }
            if (mCurClickStoneBt!=null)
            {
                // A filled socket plus a usable gem means replace, priced with the mosaic cost.
                if (mCurClickStoneBt.mGCI.goods_id != 0 && nInvGameItem!=null)
                {
                    nBtName.text = "替 换";
                    string nStr = "无消耗";
                    int money = 0;
                    if (mCurClickStoneBt.mGCMC.mosaicCost.Count > 0)
                    {
                        money = mCurClickStoneBt.mGCMC.mosaicCost[0].value;
                        nStr = money.ToString() + string.Empty;
                    }
                    if (money >= 10000)
                    {
                        float mon = money / (float)10000;
                        nStr = mon.ToString("#0.0") + "万";
                    }
                    string nColor = "[ff0000]";
                    if (PlayerManager.me.bind_coin>= money)
                    {
                        nColor = "[00ff00]";
                    }
                    nTiShiLab.text = "[f4a100]替换消耗      [-]" + nColor + nStr;
                }
                if (mCurClickStoneBt.mGCI.goods_id!=0)
                {
                    // The installed gem's id is added before the chosen gem's config id, so nli[0]
                    // is the installed gem and the chosen gem is shown last.
                    if (isShowTips&&nInvGameItem!=null)
                    {
                        nli.Add(mCurClickStoneBt.mGCI.goods_id);
                    }
                }
            }
            if (nInvGameItem!=null)
            {
                if (isShowTips)
                {
                    nli.Add(nInvGameItem.itemcfg.id);
                }
            }
        }
        nBt.isEnabled = true;
        NewNormalTips nnt = null;
        if (nli.Count>0)
        {
            nnt=ManagerTemplate<UIManager>.instance.CreateTips();
        }
        // The loop runs once for each id after the first; with two ids, one compare entry is built
        // from nli[0].
        for (int i = 1; i < nli.Count; i++)
        {

            nnt.AddCompare(new InvGameItem(nli[0], 0, 0), "佩戴后属性");
        }
       
        if (nnt!=null)
        {
            if (nBt.isEnabled)
            {
                nnt.CreateBtList(new string[] { nBtName.text }, new string[] { "btName" }, ClickTipsBt);
                
            }
            nnt.ShowTips(nli[nli.Count-1]);
        }
        // The button is disabled when the socket is closed or invalid, or when it is empty and no
        // gem is chosen.
        if (mCurClickStoneBt != null)
        {
            if ((mCurClickStoneBt.mGCI.is_open * mCurClickStoneBt.mGCI.is_valid) == 0)
            {
                nBt.isEnabled = false;
            }else if (mCurClickStoneBt.mGCI.goods_id == 0 && nInvGameItem==null)
            {
                nBt.isEnabled = false;
            }
        }




    }
    /// <summary>
    /// Searches the column info linearly by column number and returns null when none matches;
    /// CreateMyStone needs a match.
    /// </summary>
    public GemstoneColumnInfo getInfo(int type)
    {
        GemstoneInfoResp gir = ManagerTemplate<PlayerManager>.instance.nGemstoneInfoResp;
        for (int i = 0; i < gir.gemstone_column_info.Length; i++)
        {
            if (gir.gemstone_column_info[i].column == (byte)type)
            {
                return gir.gemstone_column_info[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The socket cells are cloned only once. Cell i takes column cell i and mosaic config row i,
    /// so both need at least as many entries as there are cells.
    /// </summary>
    public void CreateMyStone()
    {
        GemstoneColumnInfo gci = getInfo(mCurslotType);
        for (int i = 0; i < mMyStoneList.Count; i++)
        {
            mMyStoneList[i].Clear();
        }
        if (mMyStoneList.Count == 0)
        {
            mMyStoneList = ManagerTemplate<UIManager>.instance.getCloneList(nTempSteonBt, nPosMyItem, new Vector3(110, 0, 0), 5, 1, null);
        }
        for (int i = 0; i < mMyStoneList.Count; i++)
        {
            mMyStoneList[i].gameObject.SetActive(true);
            mMyStoneList[i].SetBackSpr(nMyItemSpr, i, this);
            mMyStoneList[i].SetInfoEx(gci.cells[i], ManagerTemplate<PlayerManager>.instance.nCfgGemstoneCellMosaicTbl.data[i]);
        }
    }
    /// <summary>
    /// Each gem cell is reset to show the fixed goods id 207005 until UpdateStone fills the page.
    /// </summary>
    public void CreateBackStone()
    {
        for (int i = 0; i < mBackStoneList.Count; i++)
        {
            mBackStoneList[i].Clear();
        }
        if (mBackStoneList.Count == 0)
        {
            mBackStoneList = ManagerTemplate<UIManager>.instance.getCloneList(nTempSteonBt, nBackPosItem, new Vector3(110, -92, 0), 5, 2, null);
        }
        for (int i = 0; i < mBackStoneList.Count; i++)
        {
            mBackStoneList[i].gameObject.SetActive(true);
            mBackStoneList[i].SetBackSpr(nBackItemSpr, 100, this);
            mBackStoneList[i].SetInfo(207005);
        }
    }
    /// <summary>
    /// Sends -1 on hide; UpdateItem sends the column number when the panel shows it.
    /// </summary>
    private void OnDisable()
    {
        EventManager.instance.DispatchEvent(EventManager.instance, "STONE_POS", -1);
    }
    public void UpdateItem(int type,InvGameItem goodid)
    {
        EventManager.instance.DispatchEvent(EventManager.instance, "STONE_POS", type);
        mCurslotType = type;
        mCurGoodId = goodid;
        CreateMyStone();
        CreateBackStone();
        nTempSteonBt.Clear();
        // The template cell itself displays the equipped item, grayed and with tips.
        nTempSteonBt.SetInfo(0,goodid,true,true);
        // The first open selects socket 0 through its own click path; later refreshes re-select
        // the same socket without tips.
        if (mCurClickStoneBt==null)
        {
            mMyStoneList[0].ClickBt(null);
        }else
        {
            ClickBt(mCurClickStoneBt,false);
        }
    }
}
