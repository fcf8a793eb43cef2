/// <summary>
/// Holds the string keys for trade messages: some are TradeCommand types handled by TradeProxy,
/// some are notification names TradeMediator listens for, and BACKPACK_TRADE_REPOSITION is sent by
/// the backpack panel.
/// </summary>
public class TradeNotes
{
    public const string TRADE_INVITE_TARGET = "TRADE_INVITE_TARGET";
    ///取消交易
	public const string TRADE_CANCE = "TRADE_CANCE";
    public const string TRADE_LOCK = "TRADE_LOCK";

    public const string TRADE_SHOW_NAME = "TRADE_SHOW_NAME";

    public const string TRADE_ENTER = "TRADE_ENTER";
	///刷新双方物品
    public const string TRADE_REFRESH_GOODS = "TRADE_REFRESH_GOODS";
	///取消物品
    public const string TRADE_CANCE_GOODS = "TRADE_CANCE_GOODS";
	///显示是否锁定
    public const string TRADE_ENTER_LOCK = "TRADE_ENTER_LOCK";
	///添加物品
    public const string TRADE_ADD_ITEM = "TRADE_ADD_ITEM";
	///接受交易
    public const string TRADE_ACCEPT = "TRADE_ACCEPT";
	///清理信息
    public const string TRADE_CLEAR = "TRADE_CLEAR";
	///背包里面的物品交易背包排序
	public const string BACKPACK_TRADE_REPOSITION = "BACKPACK_TRADE_REPOSITION";
}
