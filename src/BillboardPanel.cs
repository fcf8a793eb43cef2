/*
 * Shows leaderboards by category, one page at a time. InitSelectBt runs once from _Init. It builds
 * the category menu through the scroll toggle and records the column headings for each category,
 * and _Init also clones the row template into pianHanNum rows. Clicking a category, paging, or
 * jumping to the player's own rank all go through SentRanks, which sends a rank request as a
 * BillboardCommand notification. UpdatePaiHan reads the latest rank data from BillboardManager and
 * fills headings, rank text, page count and rows. It also stores the page bounds that the next
 * SentRanks checks against.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using com.game.vo;
using com.game;

using PureMVC.Core;
using PureMVC.Interfaces;
using PureMVC.Patterns;

using com.game.module.test;
using com.game.module.core;
using com.game.module.map;
using com.game.module.clan;
using com.game.manager;
using com.game.module.fight;
using com.game.module.effect;
using com.game.module.Item;
using com.game.module.HUD;
using com.game.sound;
using com.game.utils;
public class BillboardPanel : Panel
{
    public GameObject tempBt;
    public UIGrid grid;

    /// <summary>
    /// Rows per page. It sets how many row objects _Init clones and drives the page arithmetic in
    /// LookMySelf and UpdatePaiHan.
    /// </summary>
    public int pianHanNum = 8;
    /// <summary>
    /// Row views cloned from tempBt. They are built once and only hidden on dispose, so their count
    /// is the guard that stops _Init from building them again.
    /// </summary>
    private List<BillboardBT> BTList = new List<BillboardBT>();
    /// <summary>
    /// Current page, counted from 1. It is set from each reply in UpdatePaiHan and reset to 1 when
    /// the category changes.
    /// </summary>
    short mCurYeNum = 1;
    /// <summary>
    /// Last page of the current list, worked out from the reply's total. SentRanks refuses any page
    /// beyond it.
    /// </summary>
    short mMaxYeNum = 1;

    /// <summary>
    /// Current category id, where 0 means none. _Dispose puts it back to 0, so the next
    /// ClickPaiHang with any id sends a request.
    /// </summary>
    byte mCurSelectType;

    public UILabel MyPaiHan;
    public UILabel TotalNum;

    public List<UILabel> nTitleList = new List<UILabel>();

    public UIToggle tog;
    Dictionary<int, BillBoardSelectBT> mBillBoardSelectList = new Dictionary<int, BillBoardSelectBT>();
    /// <summary>
    /// Column headings for each category id. CreateTitle fills it and UpdatePaiHan looks entries up
    /// by the reply's type.
    /// </summary>
    Dictionary<int, List<string>> mBillBoardTitleStrList = new Dictionary<int, List<string>>();

    public GameObject nTempBillBoardSelectBt;

    public GameObject nSelectBack;

    public UIScrollView nSV;

    public UIScrollToggle nScrollToggle;

    /// <summary>
    /// Last top-level menu entry. CreatePaiHang attaches child entries to it, so a child must be
    /// created after its parent.
    /// </summary>
    SortSubBT nCurSortSunBt=null;

    Vector3 mPos = Vector3.zero;
    public void ScrollUp()
    {
        nSV.Scroll(-1.8f);
    }

    public void ScrollDown()
    {
        nSV.Scroll(1.8f);
    }
    /// <summary>
    /// A top-level entry replaces nCurSortSunBt and gets ClickEvent as its handler. A child entry
    /// is added to the latest top-level entry instead.
    /// </summary>
    void CreatePaiHang(int id,string keyName,bool isChild=false)
    {
        if (isChild)
        {
            nCurSortSunBt.AddSubBt(keyName, id);
           
            return;
        }

        nCurSortSunBt = nScrollToggle.CreateSortSubBT(keyName, id, ClickEvent);
    }

    /// <summary>
    /// Menu callback. The payload is the category id boxed as an object, so the cast expects an
    /// int.
    /// </summary>
    public void ClickEvent(object data)
    {
        ClickPaiHang((int)data);
    }

    /// <summary>
    /// Switching category starts again at page 1, while clicking the current category sends
    /// nothing. The id is stored as a byte, so ids must fit in 0..255, as 101 does.
    /// </summary>
    public void ClickPaiHang(int id)
    {
        if (mCurSelectType != id)
        {
            mCurYeNum = 1;
            mCurSelectType = (byte)id;
            SentRanks(0);
        }
    }

    /// <summary>
    /// The first headings registered for an id are kept and later calls for that id are ignored.
    /// The array is copied into a new list.
    /// </summary>
    void CreateTitle(int id, string[] title1)
        {
            if (mBillBoardTitleStrList.ContainsKey(id))
            {
                return;
            }

            List<string> titles = new List<string>(title1);

            mBillBoardTitleStrList[id] = titles;
    }

    /// <summary>
    /// Call order sets the menu tree: each isChild call nests under the last non-child call, so 2–4
    /// sit under 1, 13–14 under 12, and 25–27 under 24. Every heading list has six entries, read by
    /// position against nTitleList.
    /// </summary>
    void InitSelectBt()
    {
        
        CreatePaiHang(1, "群雄排行",false);
        CreateTitle(1, new string[]{"排名", "玩家", "职业", "战力", "等级", "帮会"});
        CreatePaiHang(2, "圣战排行",true);
        CreateTitle(2, new string[] { "排名", "玩家", "职业", "战力", "等级", "帮会" });
        CreatePaiHang(3, "法神排行",true);
        CreateTitle(3, new string[] { "排名", "玩家", "职业", "战力", "等级", "帮会" });
        CreatePaiHang(4, "道尊排行",true);
        CreateTitle(4, new string[] { "排名", "玩家", "职业", "战力", "等级", "帮会" });

        CreatePaiHang(6, "等级排行",false);
        CreateTitle(6, new string[] { "排名", "玩家", "职业", "战力", "等级", "帮会" });
        CreatePaiHang(7, "财富排行",false);
        CreateTitle(7, new string[] { "排名", "玩家", "职业", "绑金数量", "等级", "帮会" });
        CreatePaiHang(8, "装备排行",false);
        CreateTitle(8, new string[] { "排名", "玩家", "职业", "装备战力", "等级", "帮会" });
        CreatePaiHang(9, "坐骑排行",false);
        CreateTitle(9, new string[] { "排名", "玩家", "职业", "坐骑等级", "等级", "帮会" });
        CreatePaiHang(10, "羽翼排行",false);
        CreateTitle(10, new string[] { "排名", "玩家", "职业", "羽翼战力", "等级", "帮会" });
        CreatePaiHang(11, "宝珠排行",false);
        CreateTitle(11, new string[] { "排名", "玩家", "职业", "宝珠战力", "等级", "帮会" });
        
        CreatePaiHang(12, "寻宝排行",false);
        CreateTitle(12, new string[] { "排名", "玩家", "职业", "寻宝次数", "等级", "帮会" });
        CreatePaiHang(13, "VIP寻宝",true);
        CreateTitle(13, new string[] { "排名", "玩家", "职业", "寻宝次数", "等级", "帮会" });
        CreatePaiHang(14, "普通寻宝",true);
        CreateTitle(14, new string[] { "排名", "玩家", "职业", "寻宝次数", "等级", "帮会" });
        
        CreatePaiHang(16, "修罗排行",false);
        CreateTitle(16, new string[] { "排名", "玩家", "职业", "杀人数", "等级", "帮会" });
        CreatePaiHang(17, "BOSS排行",false);
        CreateTitle(17, new string[] { "排名", "玩家", "职业", "击杀首领", "等级", "帮会" });
        
        CreatePaiHang(18, "重楼排行",false);
        CreateTitle(18, new string[] { "排名", "玩家", "职业", "层数", "等级", "帮会" });

        CreatePaiHang(24, "技能排行", false);
        CreateTitle(24, new string[] { "排名", "玩家", "职业", "技能战力", "等级", "帮会" });
        CreatePaiHang(25, "战士技能", true);
        CreateTitle(25, new string[] { "排名", "玩家", "职业", "技能战力", "等级", "帮会" });
        CreatePaiHang(26, "法师技能", true);
        CreateTitle(26, new string[] { "排名", "玩家", "职业", "技能战力", "等级", "帮会" });
        CreatePaiHang(27, "道士技能", true);
        CreateTitle(27, new string[] { "排名", "玩家", "职业", "技能战力", "等级", "帮会" });
        CreatePaiHang(28, "跨服排行", false);
        CreateTitle(28, new string[] { "排名", "玩家", "职业", "荣誉值", "等级", "帮会" });
        CreatePaiHang(29, "神兵排行", false);
        CreateTitle(29, new string[] { "排名", "玩家", "职业", "神兵战力", "等级", "帮会" });
        CreatePaiHang(30, "神甲排行", false);
        CreateTitle(30, new string[] { "排名", "玩家", "职业", "神甲战力", "等级", "帮会" });
        CreatePaiHang(19, "禁地排行", false);
        CreateTitle(19, new string[] { "排名", "玩家", "职业", "层数", "等级", "帮会" });
        CreatePaiHang(101, "帮会排行", false);
        CreateTitle(101, new string[] { "排名", "帮会", "资金", "人数", "等级", "帮主" });
    }

    /// <summary>
    /// Rows and menu are built only on the first init, because _Dispose hides rows without removing
    /// them. Each clone copies the template's parent, position and scale, and the grid then lays
    /// them out.
    /// </summary>
    protected override void _Init()
    {
        nTempBillBoardSelectBt.SetActive(false);
        if (BTList.Count <= 0)
        {
            InitSelectBt();
            for (int i = 0; i < pianHanNum; i++)
            {
                GameObject newBt = (GameObject)Instantiate(tempBt);
                newBt.transform.parent = tempBt.transform.parent;
                newBt.transform.localPosition = tempBt.transform.localPosition;
                newBt.transform.localScale = tempBt.transform.localScale;

                BTList.Add(newBt.GetComponent<BillboardBT>());
            }
            grid.repositionNow = true;
        }

    }

    /// <summary>
    /// i is a page offset from the current page: 0 reloads, -1 and 1 step back and forward, and
    /// larger values jump. A target outside 1..mMaxYeNum is dropped, e.g. current 3 and max 3 with
    /// i=1 gives 4 and returns. mCurYeNum is not changed here; it follows the page reported back in
    /// UpdatePaiHan.
    /// </summary>
    public void SentRanks(short i)
    {
        if ((mCurYeNum + i < 1) || (mCurYeNum + i > mMaxYeNum))
            return;

        var req=new NetProtocol.RankPowerReq();
        req.page = (short)(mCurYeNum+i);
        req.type = mCurSelectType;
        Facade.Instance.SendNotification(BillboardCommand.NAME, req, "BILLBOARD_RANK");
    }

    public void UpClick()
    {
        SentRanks(-1);
    }

    public void DownClick()
    {
        SentRanks( 1);
    }

    /// <summary>
    /// Jumps to the page holding the player's own rank, expressed as an offset from the current
    /// page. With 8 rows, rank 17 while on page 1 gives (16/8)-1+1 = 2, so page 3 is requested. A
    /// rank past the last page gives an offset that SentRanks rejects.
    /// </summary>
    public void LookMySelf()
    {
        var myRanKData = BillboardManager.instance.nRankPowerData;
        if (myRanKData != null)
        {
            var tempNum =(short)(( (myRanKData.rank-1)/pianHanNum)-this.mCurYeNum+1);

            SentRanks(tempNum);
        }

    }

    /// <summary>
    /// Rows are hidden rather than destroyed so the next init can reuse them; the category is
    /// cleared so the next opening asks for its list again.
    /// </summary>
    protected override void _Dispose()
    {
        mCurSelectType = 0;
        for (int i = 0; i < BTList.Count; i++)
        {
            BTList[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// funType is the category id as text, and "0" is treated as category 1. int.Parse throws on
    /// text that is not a number. The menu entry is selected, its list is requested if it differs
    /// from the current one, and the menu is scrolled to it.
    /// </summary>
    public override void _FunPanel(string funType)
    {

        if (funType == "0")
        {
            funType = "1";
        }

        var num = int.Parse(funType);

        nScrollToggle.ClickSubBT(num);

        ClickPaiHang(num);

        ScrollPoint(num);
    }

    /// <summary>
    /// Ids below 10 leave the menu where it is. For other ids the scroll view moves by a fixed
    /// offset minus the entry's local y, and nothing happens if no entry has that id.
    /// </summary>
    public void ScrollPoint(int id)
    {
        if (id < 10)
        {
            return;
        }

        var nSubBt = nScrollToggle.getSubBt(id);

        if (nSubBt != null)
        {
            nSV.MoveRelative(new Vector3(-18, -414 - nSubBt.transform.localPosition.y, 0));
        }
    }

    public void OnClosePanel()
    {
        UIManager.instance.CloseUIPanel("UI/Prefab/Billboard/BillboardPanel");
    }

    /// <summary>
    /// The reply's type must be a key registered by CreateTitle, or the dictionary lookup throws.
    /// Its heading list must also have at least as many entries as nTitleList.
    /// </summary>
    public void UpdatePaiHan()
    {
        tog.value = true;
        var myRanKData = BillboardManager.instance.nRankPowerData;

        var nTitleValue=mBillBoardTitleStrList[myRanKData.type];

        for (int i = 0; i < nTitleList.Count;i++)
        {
            nTitleList[i].text = nTitleValue[i];
        }

        if (myRanKData == null)
            return;

        // A rank above 100, or 0, shows the not-listed text in grey. Any other rank shows its
        // number in green, using NGUI colour tags.
        if (myRanKData.rank > 100||myRanKData.rank==0)
        {
            MyPaiHan.text = "[afafaf]未上榜[-]";
        }
        else
        {
            MyPaiHan.text = "[00ff00]" + myRanKData.rank.ToString()+"[-]";
        }

        // With 8 rows the page count is (total-1)/8+1: a total of 20 gives 19/8+1 = 3 and a total
        // of 8 gives 1. A total of 0 shows 1/1, which keeps paging to a single page.
        if(myRanKData.total==0)
        {
            TotalNum.text = "1/1";
            mMaxYeNum = 1;
        }
        else
        {
            TotalNum.text = myRanKData.page.ToString() + "/" + (((myRanKData.total-1) / pianHanNum) + 1).ToString();
            mMaxYeNum = (short)((myRanKData.total - 1) / pianHanNum + 1);
        }
        // The current page comes from the reply, which is how a step request from SentRanks takes
        // effect.
        mCurYeNum = myRanKData.page;


        // The first lists.Length rows are filled and shown, and the rest are hidden. Entries
        // beyond the row count are not shown.
        for (int i = 0; i < BTList.Count; i++)
        {
            if (myRanKData.lists.Length > i)
            {
                BTList[i].setInfo(myRanKData.lists[i], myRanKData.type);
                BTList[i].gameObject.SetActive(true);
            }
            else
            {
                BTList[i].gameObject.SetActive(false);
            }
        }

        grid.repositionNow = true;
    }
}
