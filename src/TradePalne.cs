/*
 * Runs the two-sided trade window. IconList holds eight TradeIcon slots: 0–3 for the partner's
 * goods and 4–7 for this player's. _Init clears the slots, listens for "TRADE_CHOOSE_ITEMS" from
 * the backpack and starts the trade. _Dispose clears the slots, announces "TRADE_END", sends a
 * trade cancel and removes the listener. chooseItem adds, updates or removes an item on this
 * player's side and reports changes through TradeCommand, while AddIcon rebuilds the partner's
 * side from a server refresh. LockTrade and showEnterBt together reveal the confirm button only
 * after both sides have locked, and EnterTrade sends the confirm.
 */
using UnityEngine;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using NetProtocol;
public class TradePalne : Panel
{


    /// <summary>
    /// Every loop here indexes up to THEITEMNUM*2-1, so this array must hold at least eight
    /// assigned slots.
    /// </summary>
    public TradeIcon[] IconList = new TradeIcon[8]; //与UI界面硬绑定
    public  GameObject  LockMainMark; //功能蒙板
    public  GameObject  LockTraderMark; // 交易者蒙板
    public GameObject EnterObject; //进入按钮对象
    public UIButton LockBT;

    public UILabel TradePlayerName;  //自己昵称显示 
    public UILabel TradeFrePlayName; //交易伙伴显示


    private bool  isEnterShow = false;
    /// <summary>
    /// Set by EnterTrade, so a later showEnterBt does not show the confirm button a second time.
    /// </summary>
    private bool EnterIsPass = false;  // 防止双方同时按进入按钮


    /// <summary>
    /// Each side's slot range derives from this value: the partner uses 0 to THEITEMNUM-1 and this
    /// player uses THEITEMNUM to 2*THEITEMNUM-1.
    /// </summary>
    private int THEITEMNUM = 4; //单方的多少个物品（TIPS左边 自己的交易，右边 对方的交易）
    public TradePalne()
    {
        SubordinateName = "UI/Prefab/Trade/TradBackPanel";
    }

    void clearItem()
    {
        for (int i = 0; i < THEITEMNUM * 2; i++)
        {
            IconList[i].clear();
        }
    }
    protected override void _Init()
    {
        clearItem();
        EventManager.instance.AddEventListener(EventManager.instance, "TRADE_CHOOSE_ITEMS", chooseItem);
        TradeStar();
        ManagerTemplate<UIManager>.instance.SetLockPlaneName("UI/Prefab/Trade/TradePanel");
    }

    
    protected override void _Dispose()
    {
        clearItem();
        resetStyle();
        EventManager.instance.DispatchEvent(EventManager.instance, "TRADE_END", null);
        PureMVC.Patterns.Facade.Instance.SendNotification(TradeCommand.NAME,null,"TRADE_CANCE");
        EventManager.instance.RemoveEventListener(EventManager.instance, "TRADE_CHOOSE_ITEMS", chooseItem);
    }
    /// <summary>
    /// 重置视界面键状态 
    /// </summary>
    private void resetStyle()
    {
        LockMainMark.SetActive(false);
        LockTraderMark.SetActive(false);
        EnterObject.SetActive(false);
    }

    /// <summary>
    /// 这是背包模块点击物品把物品放置到我的交易中触发的消息
    /// 如果该物品id在panel中存在会自动取消不在我的交易界面中则加上
    /// 相当于双重功能 
    /// 第一重检查id一样，修改数据，相同刷新到附方
    /// 其次在自己的一侧或者对方的一侧再次插入一次（如果有id返回false 没有则插入（为了解决已经取消了交易再添加的时候 同一物品出现不同的数值））
    /// </summary>
    /// <param name="args"></param>
    void chooseItem(params object[] args)
    {
        // If args[0] is not a TradeItem, ite is null and the next line throws.
        TradeItem ite = args[0] as TradeItem;
        // cancData is a new entry built from the chosen backpack item. Every path that rejects the
        // choice dispatches "TRADE_CANCE_ITEM" with it.
        NetProtocol.TransactionGoods cancData = new TransactionGoods();
        cancData.id = ite.titem.miteminfo.id;
        cancData.gid = (int)ite.titem.miteminfo.goods_id;
        cancData.num = ite.tnum;
        cancData.info = ite.titem.miteminfo;
        //遍历 （排除E0723BUG）

        int isFull = 0;

        if (IconList.Length != 0)
        {
            // Only this player's half (4–7) is scanned. isFull counts occupied slots while the
            // loop looks for the same item id.
            for (int i = THEITEMNUM; i < THEITEMNUM *2; i++)
            {
                if (IconList[i] != null)
                {
                    if (IconList[i].item != null)
                    {
                        isFull++;
                        // A matching id with a different positive count updates that slot in place
                        // and reports it. The same count, or a count of zero or less, removes it.
                        // For example, if the slot holds 5, a new count of 3 updates it and a new
                        // count of 5 cancels it.
                        if (IconList[i].item.id == ite.titem.miteminfo.id)
                        {
                            //如果有相同物品的数量不样修改 物品，相同取消
                            if (IconList[i].item.num != cancData.num && cancData.num > 0)
                            {
                                cancData.position = (byte)i;
                                IconList[i].changeIcon(cancData, false);
                                // This is the same object as cancData, so the position it sends
                                // becomes the 0-based slot, for example slot 6 gives 2.
                                NetProtocol.TransactionGoods report = cancData;
                                report.position = (byte)(i - THEITEMNUM);
                                PureMVC.Patterns.Facade.Instance.SendNotification(TradeCommand.NAME, report, "TRADE_REFRESH_GOODS");
                            }
                            else
                            {
                                // sentCance already dispatches "TRADE_CANCE_ITEM" with the slot's
                                // stored item. The next line dispatches it again with cancData.
                                IconList[i].sentCance();
                                EventManager.instance.DispatchEvent(EventManager.instance, "TRADE_CANCE_ITEM", cancData);
                            }
                            // Returning here keeps a matched item from also being inserted into an
                            // empty slot below.
                            return;
                        }
                    }
                }
            }
        }
        // With no match, the loop has counted all of this player's occupied slots. When all four
        // are filled, a tip is shown and the choice is echoed back as cancelled.
        if (isFull >= 4)
        {
            TipsManager.ShowTip(3216);
            EventManager.instance.DispatchEvent(EventManager.instance, "TRADE_CANCE_ITEM", cancData);
            return;
        }
        //寻找空白格子 修改物品数据
        cancData.position = 0;
        // After LockTrade disables the lock button, new items are refused and echoed back as
        // cancelled.
        if (!LockBT.isEnabled)
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "TRADE_CANCE_ITEM", cancData);
            return;
        }
        // This fills the first empty slot on this player's side and sends "TRADE_REFRESH_GOODS". A
        // false result means all four slots are taken.
        if (!changeIcon(cancData, true, false))
        {
            EventManager.instance.DispatchEvent(EventManager.instance, "TRADE_CANCE_ITEM", cancData);
            return;
        }
    }

    public void TradeStar()
    {
        setTradeName(TradeManager.instance.tlr.name1, TradeManager.instance.tlr.name2);
        isEnterShow = false;
        // Clears the lock and confirm flags so that a new trade starts unlocked and unconfirmed.
        EnterIsPass = false;
        LockBT.isEnabled = true;
        EnterObject.SetActive(isEnterShow);
        // Invoke with a zero delay dispatches "TRADE_START" from _tradestart instead of inside
        // this call.
        Invoke("_tradestart",0);
    }

    private void _tradestart()
    {
        EventManager.instance.DispatchEvent(EventManager.instance, "TRADE_START", null);
    }

    public void AddIcon (NetProtocol.TransactionRefreshGoodsResp tem)
    {
        // The partner's half is emptied first, so entries absent from this refresh disappear.
        for (int i = 0; i < THEITEMNUM; i++)
        {
            IconList[i].clear();
        }

        for (int i = 0; i < THEITEMNUM; i++)
        {
            // Stops when fewer than four entries arrive; entries past the fourth are ignored.
            if (tem.goods.Length <=i)
            {
                break;
            }
            // Each entry's position is used directly as the IconList index, so it must lie within
            // 0–7. Positions 0–3 land on the partner's side.
            IconList[tem.goods[i].position].changeIcon(tem.goods[i], false);
        }
    }

    /// <summary>
    /// 取消某个物品
    /// </summary>
    /// <param name="tem"></param>
    public void CanceItem(NetProtocol.TransactionGoods tem)
    {
        // This passes IsMainPlayer false and isDelete true. The TradeIcon reached is the first
        // partner slot whose sprite is "null", and that slot is cleared rather than filled.
        changeIcon(tem, false,true);
    }


    /// <summary>
    /// 提供修改某个格子的服务
    /// </summary>
    /// <param name="ite"></param>
    /// <param name="IsMainPlayer"></param>
    public bool changeIcon(NetProtocol.TransactionGoods ite, bool IsMainPlayer,bool isDelete)
    {
        // With IsMainPlayer set, the search starts at 4, this player's half; otherwise it starts
        // at 0, the partner's half.
        int _i = 0;
        //是主玩家的物品
        if (IsMainPlayer)
        {
            _i = THEITEMNUM;
        }


        for (int i = _i; i < _i + THEITEMNUM; i++)
        {
            // A slot counts as empty when its sprite name is "null", as set by TradeIcon.clear and
            // sentCance.
            if (IconList[i].icon.spriteName == "null")
            {
                IconList[i].changeIcon(ite, isDelete);
                if (IsMainPlayer)
                {
                    // The reported position is the offset within this player's half. For example,
                    // slot 5 minus 4 gives 1.
                    ite.position = (byte)(i - _i);
                    PureMVC.Patterns.Facade.Instance.SendNotification(TradeCommand.NAME, ite, "TRADE_REFRESH_GOODS");
                }
                return true;
            }
        }
        return false;
    }

    //初始化交易界面数据
    public void setTradeName(string playerName,string frePlayName)
    {
        TradePlayerName.text = playerName;
        TradeFrePlayName.text = frePlayName;
    }

    public  void OutTrade()
    {
        // Closes by raising "UI_CLOSE_PLANE" with the same prefab path that _Init passed to
        // SetLockPlaneName.
        EventManager.instance.DispatchEvent(EventManager.instance,"UI_CLOSE_PLANE","UI/Prefab/Trade/TradePanel");
    }

    public void LockTrade()
    {
        LockMainMark.SetActive(true);
        LockBT.isEnabled = false;


        // isEnterShow is true only if showEnterBt ran first. In that case the partner locked
        // earlier, so the confirm button appears now.
        EnterObject.SetActive(isEnterShow);

        PureMVC.Patterns.Facade.Instance.SendNotification(TradeCommand.NAME, null, "TRADE_LOCK");
    }

    public void showEnterBt()
    {
        isEnterShow = true;
        LockTraderMark.SetActive(true);
        // The confirm button appears only when this player has locked (LockBT disabled) and has
        // not yet confirmed. Otherwise a later LockTrade shows it.
        if (!LockBT.isEnabled && !EnterIsPass)
        {
            EnterObject.SetActive(isEnterShow);
        }
    }

    public void showEnter()
    {
        EnterObject.SetActive(true);
    }

    public void EnterTrade()
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(TradeCommand.NAME, null, "TRADE_ENTER");
        EnterObject.SetActive(false);
        // Marks this player as confirmed so that showEnterBt no longer reveals the button.
        EnterIsPass = true;
    }

 


    internal void remarkPack()
    {
        for (int i = THEITEMNUM; i < THEITEMNUM * 2; i++)
        {
            if (IconList[i] != null)
            {
                if (IconList[i].item != null)
                {
                    // Sends one "BACKPACK_TRADE_MARK_ITEM" notification for each occupied slot on
                    // this player's side, carrying that item's id.
                    PureMVC.Patterns.Facade.Instance.SendNotification("BACKPACK_TRADE_MARK_ITEM", IconList[i].item.id);
                }
            }
        }
    }
}
