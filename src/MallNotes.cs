/// <summary>
/// Holds the mall's notification strings: the first group are names that MallMediator registers
/// interest in, and the second are types for MallCommand.
/// </summary>
public class MallNotes
{
		public const string MALL_DATA_DIRTY					= "mall_data_dirty";
		public const string MALL_SHOW_PANEL					= "mall_show_panel";
		public const string MALL_UPDATE_PANEL				= "mall_update_panel";
		public const string MALL_SHOW_DIALOG				= "mall_show_dialog";
		public const string LEVEL_ITEM_SHOW_DIALOG			= "level_item_show_dialog";
		        
		/// <summary>
		/// Used as the Type of a MallCommand notification, which MallCommand switches on.
		/// </summary>
		public const string MALL_PAGE_INFO_REQ				= "mall_page_info_req";
		public const string MALL_BUY_REQ					= "mall_buy_req";
		public const string LEVEL_GOODS_BUY_REQ				= "level_goods_buy_req";
		public const string QUICK_BUY_REQ					= "quick_buy_req";
} 
