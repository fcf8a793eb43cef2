/// <summary>
/// Notification names and command types for the dungeon module. Senders and listeners match on the
/// string value, not the constant's name.
/// </summary>
public class DungeonsNotes
{
    /// <summary>
    ///  显示副本节点面板
    /// </summary>
    public const string DUNGEONS_SHOW_PANEL = "DUNGEONES_SHOW_PANEL";
    /// <summary>
    /// 进入节点副本
    /// </summary>
    public const string DUNGEONS_ENTER = "DUNGEONS_ENTER";
    /// <summary>
    ///  退出节点副本
    /// </summary>
    public const string DUNGEONS_QUIT = "DUNGEONS_QUIT";
    /// <summary>
    ///  进入下一层推荐
    /// </summary>
    public const string DUNGEONS_ENTER_NEXT_CHONGLOU = "DUNGEONS_ENTER_NEXT_CHONGLOU";

    /// <summary>
    /// No handler in DungeonsCommand or DungeonsMediator uses this constant or the two below.
    /// </summary>
    public const string Dung_Pro_Update = "Dung_Pro_Update";

    public const string Dung_chaAwareGet_isSuc = "Dung_chaAwareGet_isSuc";


    public const string Dung_enteredLVPass = "Dung_enteredLVPass";

    /// <summary>
    /// 进入闯楼版副本
    /// </summary>
    public const string DUNGEONS_FLOOR_ENTER = "DUNGEONS_FLOOR_ENTER";
    /// <summary>
    /// 请求所有副本信息
    /// </summary>
    public const string DUNGEONS_RequestLatestAllInfo = "DUNGEONS_RequestLatestAllInfo";
    /// <summary>
    /// 更新副本数据
    /// </summary>
    public const string DUNGEONS_FLOOR_UPDATE = "DUNGEONS_FLOOR_UPDATE";

    /// <summary>
    /// This type's body must be a DungeonMainLineAwardReq, because the command casts it directly.
    /// </summary>
    public const string DUNGEONS_RequestChapterAwareInfo = "DUNGEONS_RequestChapterAwareInfo";
    /// <summary>
    /// 请求闯楼副本扫荡
    /// </summary>
    public const string DUNGEONS_FLOOR_SHAOTANGBEGIN = "DUNGEONS_FLOOR_SHAOTANGBEGIN";
    /// <summary>
    /// 请求闯楼副本扫荡结束
    /// </summary>
    public const string DUNGEONS_FLOOR_SHAOTANGEND = "DUNGEONS_FLOOR_SHAOTANGEND";
    /// <summary>
    /// 请求重置层
    /// </summary>
    public const string DUNGEONS_FLOOR_RESET = "DUNGEONS_FLOOR_RESET";
    /// <summary>
    /// 请求进入传送
    /// </summary>
    public const string DUNGEONS_TRANS = "DUNGEONS_TRANS";
    /// <summary>
    /// 请求一键扫荡
    /// </summary>
    public const string DUNGEONS_SHAODANG = "DUNGEONS_SHAODANG";
    /// <summary>
    /// 请求购买重楼buf
    /// </summary>
    public const string DUNGEONS_BUF = "DUNGEONS_BUF";
    /// <summary>
    /// 重置闯楼次数
    /// </summary>
    public const string DUNGEONS_VIP_RESET_FLOOR = "DUNGEONS_VIP_RESET_FLOOR";
    /// <summary>
    /// 购买体力
    /// </summary>
    public const string DUNGEONS_BUY_STA = "DUNGEONS_BUY_STA";
    /// <summary>
    /// 重置主线次数
    /// </summary>
    public const string DUNGEONS_RESET_MAIN = "DUNGEONS_RESET_MAIN";
    /// <summary>
    /// 掠夺
    /// </summary>
    public const string DUNGEONS_LUEDUO = "DUNGEONS_LUEDUO";

    /// <summary>
    /// 获得主角详细信息
    /// </summary>
    public const string DUNGEONS_DETAIL = "DUNGEONS_DETAIL";
    /// <summary>
    /// 所有玩家竞技信息请求
    /// </summary>
    public const string DUNGEONS_PRACTICEINFO = "DUNGEONS_PRACTICEINFO";
    /// <summary>
    /// 挑战请求
    /// </summary>
    public const string DUNGEONS_ZHANLIN = "DUNGEONS_ZHANLIN";
    /// <summary>
    /// 购买重置CD
    /// </summary>
    public const string DUNGEONS_BUYCD = "DUNGEONS_BUYCD";
    /// <summary>
    /// 购买一次
    /// </summary>
    public const string DUNGEONS_BUYTIMECE = "DUNGEONS_BUYTIMECE";
    /// <summary>
    /// 请求首次奖励
    /// </summary>
    public const string DUNGEONS_FIRSTREARD = "DUNGEONS_FIRSTREARD";
    /// <summary>
    /// 请求进入野外BOSS
    /// </summary>
    public const string DUNGEONS_BOSSHOME_ENTER = "DUNGEONS_BOSSHOME_ENTER";
    /// <summary>
    /// 离开传送门
    /// </summary>
    public const string DUNGEONS_BOSSHOME_LEAVE = "DUNGEONS_BOSSHOME_LEAVE";
    /// <summary>
    /// 巡游BOSS击杀数请求
    /// </summary>
    public const string DUNGEONS_BOSSNUMEX = "DUNGEONS_BOSSNUMEX";
    /// <summary>
    /// 经验奖励领取
    /// </summary>
    public const string DUNGEONS_EXPREARD = "DUNGEONS_EXPREARD";



    /// <summary>
    /// 获得遭遇战信息
    /// </summary>
    public const string ENCOUNTER_GET_PAGE = "ENCOUNTER_GET_PAGE";
    /// <summary>
    /// 获得遭遇战信息
    /// </summary>
    public const string ENCOUNTER_PAGE_INFO = "ENCOUNTER_PAGE_INFO";
    /// <summary>
    /// 进入遭遇战
    /// </summary>
    public const string ENCOUNTER_ENTER_REQ = "ENCOUNTER_ENTER_REQ";
    /// <summary>
    /// 购买精力
    /// </summary>
    public const string ENCOUNTER_BUY_REQ = "ENCOUNTER_BUY_REQ";

    /// <summary>
    /// 回应好友请求协助
    /// </summary>
    public const string ENCOUNTER_RESPONSE_HELP_REQ = "ENCOUNTER_RESPONSE_HELP_REQ";
    /// <summary>
    /// 黄金洞穴进入掠夺
    /// </summary>
    public const string ENTER_GOLDEN_MINE = "ENTER_GOLDEN_MINE";
    /// <summary>
    /// No handler in DungeonsCommand or DungeonsMediator uses this constant.
    /// </summary>
    public const string ENTER_GOLDEN_MINE_CALLBACK = "ENTER_GOLDEN_MINE_CALLBACK";

    /// <summary>
    /// DungeonsCommand passes this type's body to EnterPkHelp unchanged.
    /// </summary>
    public const string ENTER_PK = "ENTER_PK";
    public const string ENTER_KING_OF_PK_CALLBACK = "ENTER_KING_OF_PK_CALLBACK";
}
