/// <summary>
/// Holds the notification names that the backpack views, proxy and storages pass through the
/// PureMVC facade. Each value is the same text as its identifier, so two distinct identifiers never
/// share a value. The proxy turns trade cancels into BACKPACK_PUT_TRADE_ITEM_BACK and sale replies
/// into BACKPACK_SELL_ITEMS_SUCCESS. The storage sends BACKPACK_SELECT_ITEM,
/// BACKPACK_STORAGE_PAGE_CHANGE, BACKPACK_REF_FAKE_STORAGE and BACKPACK_PUT_QUICK_SHOP_ITEM_BACK.
/// Because these are const strings, callers copy the values at build time, so a changed value only
/// reaches code that is rebuilt.
/// </summary>
public class BackPackNotes
{
    //初始化背包（显示视图）
    public const string BACKPACK_SHOW_PANEL = "BACKPACK_SHOW_PANEL";
    //背包界面刷新
    public const string BACKPACK_REF_PANEL = "BACKPACK_REF_PANEL";
    /// <summary>
    /// Has no comment of its own, unlike its neighbours; like the rest, its value equals its name.
    /// </summary>
    public const string BACKPACK_REF_PANEL2 = "BACKPACK_REF_PANEL2";
    //仓库刷新
    public const string BACKPACK_REF_STORAGE = "BACKPACK_REF_STORAGE";
    //背包冗余页显示
    public const string BACKPACK_REF_FAKE_STORAGE = "BACKPACK_REF_FAKE_STORAGE";
    //快捷出售刷新
    public const string BACKPACK_REF_QUICKSHOP = "BACKPACK_REF_QUICKSHOP";
    //背包格子页面刷新
    public const string BACKPACK_STORAGE_PAGE_CHANGE = "BACKPACK_STORAGE_PAGE_CHANGE";
    //点击物品框
    public const string BACKPACK_SELECT_ITEM = "BACKPACK_SELECT_ITEM";
    //交易界面点击物品框
    public const string TRAD_BACKPACK_SELECT_ITEM = "TRAD_BACKPACK_SELECT_ITEM";
    //关闭快捷出售界面
    public const string BACKPACK_CLOSE_QUICKSHOP = "BACKPACK_CLOSE_QUICKSHOP";
    //背包界面准备好
    public const string BACKPACK_IS_READY = "BACKPACK_IS_READY";
    //背包禁止交易功能
    public const string BACKPACK_DISABLE_FUNCTION = "BACKPACK_DISABLE_FUNCTION";

    //急求背包所有信息
    public const string GET_BACKPACK_INFO = "GET_BACKPACK_INFO";
    //返回背包所有信息
    public const string RE_BACKPACK_INFO = "RE_BACKPACK_INFO";
    //请求装备栏中的物品信息
    public const string GET_EQUIPMENT_INFO = "GET_EQUIPMENT_INFO";     
    //返回装备栏中的物品信息
    public const string RE_EQUIPMENT_INFO = "RE_EQUIPMENT_INFO";
    //服务器通知扩格
    public const string EXTEND_SLOT = "EXTEND_SLOT";    
    //请求购买格子
    public const string BACKPACK_BUY_CELL = "BACKPACK_BUY_CELL";

    //请求背包扩充信息
    public const string GET_BACKPACKGROW_INFO = "GET_BACKPACKGROW_INFO"; 
    //装备物品
    public const string EQUIP_ITEM = "EQUIP_ITEM";            
    //卸载装备
    public const string UNLOAD_EQUIPMENT = "UNLOAD_EQUIPMENT";           
    //背包整理
    public const string ARRANGE_BACKPACK = "ARRANGE_BACKPACK"; 
    //返回背包整理后的信息
    public const string RE_ARRANGE_BACKPACK = "RE_ARRANGE_BACKPACK";     
    //出售背包中的物品
    public const string SELL_ITEM = "SELL_ITEM";       
    //使用物品               
    public const string BACKPACK_USE_ITEM = "BACKPACK_USE_ITEM";      
    //使用物品后刷新界面     
    public const string BACKPACK_RE_USE_ITEM = "BACKPACK_RE_USE_ITEM"; 
    //丢弃物品
    public const string BACKPACK_DESTORY_ITEM = "BACKPACK_DESTORY_ITEM";    

    //用于替换背包物品信息，给外部模块提供的接口
    public const string BACKPACK_ADD_ITEM = "BACKPACK_ADD_ITEM";

    //发送物品到交易面板
    public const string BACKPACK_PREPARE_TRADE_ITEM = "BACKPACK_PREPARE_TRADE_ITEM";

    //天道带绑定界面之物品到交易面板
    public const string BACKPACK_SEND_TRADE_ITEM = "BACKPACK_SEND_TRADE_ITEM";

    //天道带绑定界面之物品从交易面板退回到背包
    public const string BACKPACK_PUT_TRADE_ITEM_BACK = "BACKPACK_PUT_TRADE_ITEM_BACK";

    //天道绑定界面之点击背包中绑定物品
    public const string BACKPACK_CHOOSE_BIND_ITEM_TO_TRADE = "BACKPACK_CHOOSE_BIND_ITEM_TO_TRADE";

    //交易面板上物品的标记
    public const string BACKPACK_TRADE_MARK_ITEM = "BACKPACK_TRADE_MARK_ITEM";

    //快捷出售
    public const string BACKPACK_OPEN_QUICK_SHOP = "BACKPACK_OPEN_QUICK_SHOP";
    //发送物品到出售区域
    public const string BACKPACK_SEND_QUICKSHOP_ITEM = "BACKPACK_SEND_QUICKSHOP_ITEM";
    //出售一键出售物品
    public const string BACKPACK_SELL_ITEMS = "BACKPACK_SELL_ITEMS";
    //选中不可出售的物品
    public const string BACKPACK_CHOOSE_CANT_SOLD_ITEM = "BACKPACK_CHOOSE_CANT_SOLD_ITEM";
    //一键出售 出售成功
    public const string BACKPACK_SELL_ITEMS_SUCCESS = "BACKPACK_SELL_ITEMS_SUCCESS";
    //已出售物品返回仓库
    public const string BACKPACK_PUT_QUICK_SHOP_ITEM_BACK = "BACKPACK_PUT_QUICK_SHOP_ITEM_BACK";
    //天道交易中物品返回背包
    public const string BACKPACK_PUT_TRADE_NUM_ITEM_BACK = "BACKPACK_PUT_TRADE_NUM_ITEM_BACK";

    //背包存档，改变背包存档，是否为修改
    public const string BACKPACK_SET_STORAGE_MODE = "BACKPACK_SET_STORAGE_MODE";
    //往仓库放物品
    public const string BACKPACK_MOVE_TO_WAREHOUSE = "BACKPACK_MOVE_TO_WAREHOUSE";
    //添加了新的物品到背包并带有提示
    public const string BACKPACK_NEW_ITEM_ADD = "BACKPACK_NEW_ITEM_ADD";

    //右侧物品栏页面选框重置
    public const string BACKPACK_STORAGE_VIEW_RESET = "BACKPACK_STORAGE_VIEW_RESET";

    //第一次获得比较好的装备
    public const string BACKPACK_GET_BETTER_EQUIP = "BACKPACK_GET_BETTER_EQUIP";

    //获得buff道具
    public const string BACKPACK_GET_BUFF_ITEM = "BACKPACK_GET_BUFF_ITEM";

    //需求道具
    public const string BACKPACK_REQUIRE_ITEM = "BACKPACK_REQUIRE_ITEM";

}
