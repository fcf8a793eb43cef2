/// <summary>
/// Holds string constants used as PureMVC notification names or notification types for the craft
/// feature. CraftPageCompose sends a CraftCommand notification with CRAFT_START_COMPOSE as its
/// type. CraftProxy sends CRAFT_MERGE_DONE, CRAFT_EVOLUTON_DONE, CRAFT_GRADUALE_DONE,
/// CRAFT_CLEAR_PREVIEW_STORAGE and CRAFT_UPDATE_PREVIEW_STORAGE as names when server replies
/// arrive. Senders and receivers match on the string value, so changing a value changes which
/// handlers react, while renaming a constant alone does not.
/// </summary>
public class CraftNotes
{
	//获取合成面板
    public const string CRAFT_SHOW_PANEL = "CRAFT_SHOW_PANEL"; 
	//申请合成物品
	public const string CRAFT_START_MERGE = "CRAFT_START_MERGE";
	//申请自动合成物品
	public const string CRAFT_START_AUTO_MERGE = "CRAFT_START_AUTO_MERGE";
	//申请活动合成物品
	public const string CRAFT_START_COMPOSE = "CRAFT_START_COMPOSE";
    //申请强化物品
    public const string CRAFT_START_STRENGTHEN = "CRAFT_START_STRENGTHEN";
    //申请分解
    public const string CRAFT_START_DECOMPOSE = "CRAFT_START_DECOMPOSE";
    //申请分解结果
    public const string CRAFT_GET_DECOMPOSE_RESULT = "CRAFT_GET_DECOMPOSE_RESULT";
    //申请确认预览仓库信息
    public const string CRAFT_CHECK_DECOMPOSE_STORAGE = "CRAFT_CHECK_DECOMPOSE_STORAGE";
    //申请刷新预览仓库的内容
    public const string CRAFT_UPDATE_PREVIEW_STORAGE = "CRAFT_UPDATE_PREVIEW_STORAGE";
    //申请清除预览仓库中所有的物品
    public const string CRAFT_CLEAR_PREVIEW_STORAGE = "CRAFT_CLEAR_PREVIEW_STORAGE";
    //进行进化
    public const string CRAFT_REQ_EVOLUTION = "CRAFT_REQ_EVOLUTION";
    /// <summary>
    /// Sent by CraftProxy when an evolution reply on protocol 15804 has a zero error code and a
    /// result of 0; any other result sends nothing, so listeners only ever hear about a finished
    /// evolution.
    /// </summary>
    public const string CRAFT_EVOLUTON_DONE = "CRAFT_EVOLUTON_DONE";
    //进行装备进阶
    public const string CRAFT_REQ_GRADUALE = "CRAFT_REQ_GRADUALE";
    /// <summary>
    /// Sent by CraftProxy when a graduale reply on protocol 15805 arrives with a zero error code
    /// and result 0, mirroring the evolution pair above.
    /// </summary>
    public const string CRAFT_GRADUALE_DONE = "CRAFT_GRADUALE_DONE";

	//刷新面板
	public const string CRAFT_REF_PANEL = "CRAFT_REF_PANEL";
    //刷新面板，使用指定的索引
    public const string CRAFT_REF_PANEL_WITH_INDEX = "CRAFT_REF_PANEL_WITH_INDEX";

	//获得合成n物品
	public const string CRAFT_MERGE_DONE = "CRAFT_MERGE_DONE";

    //申请购买强化机会
    public const string CRAFT_BUY_STRENGTHEN_CHANCE = "CRAFT_BUY_STRENGTHEN_CHANCE";
    //更新强化物品的次数
    public const string CRAFT_STRENGTHEN_ITEM_CHANCE_UPDATE = "CRAFT_STRENGTHEN_ITEM_CHANCE_UPDATE";
    //选择强化的装备
    public const string CRAFT_CHOOSE_STRENGTHEN_EQUIP = "CRAFT_CHOOSE_STRENGTHEN_EQUIP";
    //选择空装备栏位
    public const string CRAFT_CHOOSE_EMPTY_EQUIP_SLOT = "CRAFT_CHOOSE_EMPTY_EQUIP_SLOT";
    //在分解面板选择分解物品
    public const string CRAFT_CHOOSE_DECOMPOSE_ITEM = "CRAFT_CHOOSE_DECOMPOSE_ITEM";
    //在分解面板撤回分解栏位物品
    public const string CRAFT_REVERT_DECOMPOSE_ITEM = "CRAFT_REVERT_DECOMPOSE_ITEM";
    //在仓库面板双击选择分解物品
    public const string CRAFT_CHOOSE_DECOMPOSE_ITEM_OUTSIDE = "CRAFT_CHOOSE_DECOMPOSE_ITEM_OUTSIDE";
    //在合成面板选择不同的合成列表
    public const string CRAFT_CHOOSE_COMPOSE_MENU_FIRST = "CRAFT_CHOOSE_COMPOSE_MENU_FIRST";
    /// <summary>
    /// Second-level counterpart of CRAFT_CHOOSE_COMPOSE_MENU_FIRST for the compose page's list
    /// menu; the two values differ only by the FIRST and SECOND suffix, so handlers must check the
    /// exact value to tell the levels apart.
    /// </summary>
    public const string CRAFT_CHOOSE_COMPOSE_MENU_SECOND = "CRAFT_CHOOSE_COMPOSE_MENU_SECOND";
    //在合成面板选择合成配方
    public const string CRAFT_CHOOSE_RECIPE = "CRAFT_CHOOSE_RECIPE";
    //在进化面板选择进化的装备
    public const string CRAFT_CHOOSE_EVOLUTION_ITEM = "CRAFT_CHOOSE_EVOLUTION_ITEM";
    //在进化面板撤回装备列表中的装备
    public const string CRAFT_REMOVE_EVOLUTION_ITEM = "CRAFT_REMOVE_EVOLUTION_ITEM";
    //在传承面板选择转移的装备
    public const string CRAFT_CHOOSE_TRANSFER_ITEM = "CRAFT_CHOOSE_TRANSFER_ITEM";
    //在洗炼面板选择洗炼的装备
    public const string CRAFT_CHOOSE_REFRESH_ITEM = "CRAFT_CHOOSE_REFRESH_ITEM";

    //在传承面板刷新接受的装备列表
    public const string CRAFT_TRANSFER_BASE_REFRESH = "CRAFT_TRANSFER_BASE_REFRESH";
    //在传承面板撤回传承源装备列表中的装备
    public const string CRAFT_REMOVE_TRANSFER_BASE_ITEM = "CRAFT_REMOVE_TRANSFER_BASE_ITEM";
    //在传承面板撤回传承目标装备列表中的装备
    public const string CRAFT_REMOVE_TRANSFER_NEXT_ITEM = "CRAFT_REMOVE_TRANSFER_NEXT_ITEM";
    //显示合成面板的合成材料
    public const string CRAFT_LOCATE_RECIPE = "CRAFT_LOCATE_RECIPE";
    //请求 洗炼 阶段1
    public const string CRAFT_REFRESH_1_REQ = "CRAFT_REFRESH_2_REQ";
    //请求 传承 阶段2
    public const string CRAFT_TRANSFER_2_REQ = "CRAFT_TRANSFER_2_REQ";
    // 请求取消洗炼
    public const string CRAFT_REFRESH_CANCEL_REQ = "CRAFT_REFRESH_CANCEL_REQ";
    //洗炼完成
    public const string CRAFT_REFRESH_COMPLETE = "CRAFT_REFRESH_COMPLETE";
    //强化成功
    public const string CRAFT_STRENGTHEN_SUCCESS = "CRAFT_STRENGTHEN_SUCCESS";
    //强化失败
    public const string CRAFT_STRENGTHEN_FAIL = "CRAFT_STRENGTHEN_FAIL";

    //往强化仓库放入武器（仓库中放武器）
    public const string CRAFT_FILL_STRENGTHEN_STORAGE_WARE_EQUIP = "CRAFT_FILL_STRENGTHEN_STORAGE_WARE_EQUIP";
    //往强化仓库放入武器（背包中放武器）
    public const string CRAFT_FILL_STRENGTHEN_STORAGE_BACKPACK_EQUIP = "CRAFT_FILL_STRENGTHEN_STORAGE_BACKPACK_EQUIP";
    //填充分解仓库
    public const string CRAFT_FILL_DECOMPOSE_STORAGE = "CRAFT_FILL_DECOMPOSE_STORAGE";
    //填充进化仓库
    public const string CRAFT_FILL_EVOLUTION_STORAGE = "CRAFT_FILL_EVOLUTION_STORAGE";
    //填充传承源装备仓库
    public const string CRAFT_FILL_TRANSFER_STORAGE = "CRAFT_FILL_TRANSFER_STORAGE";
    //填充洗炼仓库
    public const string CRAFT_FILL_REFRESH_STORAGE = "CRAFT_FILL_REFRESH_STORAGE";
    //填充洗炼所需物品仓库
    public const string CRAFT_FILL_REFRESH_COST_STORAGE = "CRAFT_FILL_REFRESH_COST_STORAGE";

    //撤销在洗炼仓库中放入的装备
    public const string CRAFT_REMOVE_REFRESH_FIRST_ITEM = "CRAFT_REMOVE_REFRESH_FIRST_ITEM";
    //撤销在洗炼消耗物品仓库中放入的消耗物品
    public const string CRAFT_REMOVE_REFRESH_COST_ITEM = "CRAFT_REMOVE_REFRESH_COST_ITEM";
    //请求transfer
    public const string CRAFT_TRANSFER_REQ = "CRAFT_TRANSFER_REQ";
}
