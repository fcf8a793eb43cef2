/*
 * Holds the string keys the game uses to reach its assets. Most are slash-separated prefab,
 * texture, atlas, font and animation paths with no file extension. Others are dotted Config.<Name>
 * names, a few bare names, and two scene paths that begin with a slash. The class has no methods
 * and no instance state, and every member is a public string. A const value is copied into each
 * caller when that caller is compiled; a static value is read from one shared field at run time
 * and any code can reassign it. Values ending in a slash are only complete once a name is
 * concatenated to them.
 */
using System;
using UnityEngine;

using JsonFx.Json;

/// <summary>
/// The class is not static and declares no constructor, so the compiler supplies a public
/// parameterless one. An instance can therefore be created, but it carries no data, because every
/// member is static or const. Members are reached through the type name, as in
/// ResConfig.MAIL_PANEL.
/// </summary>
public class ResConfig
{
    /// <summary>
    /// These are bare names with no folder segment, unlike the UI/Prefab paths further down. The @
    /// prefix only changes how backslashes and doubled quotes are read. None of the values in this
    /// class contain either, so @"OT" and "OT" are the same string.
    /// </summary>
    public const string OT = @"OT";

    public const string SERVER_INFO = @"ServerInfo";

    /// <summary>
    /// SCENE_CONFIG and SCENE_0001 start with a lower-case letter, unlike SERVER_INFO's value.
    /// String equality in C# is ordinal and case-sensitive, so "sceneConfig" and "SceneConfig"
    /// would count as two different keys.
    /// </summary>
    public const string SCENE_CONFIG = @"sceneConfig";

    public const string SCENE_0001 = @"scene_0001";


    public const string RESOURCE = @"Resource";

    /// <summary>
    /// The fight paths start at Fight/ rather than UI/Prefab/, so they name assets under a
    /// different root folder than the panel prefabs listed below.
    /// </summary>
    public const string FIGHT_SCENE = @"Fight/FightScene";
    public const string FIGHT_UI = @"Fight/FightUI";
    public const string TOWN_UI = @"aa";

    public const string FIRE_WALL = @"fireWall";
    /// <summary>
    /// The touch effect is the only value here that sits under UI/Prefab/UIEffect. The bare
    /// FIRE_WALL value above carries no folder at all.
    /// </summary>
    public const string TOUCH_UI_EFFECT = @"UI/Prefab/UIEffect/TouchEffectPanel";

    public const string DEFAULT_FONT = @"UI/Prefab/Fonts/wqydkwmh";
    /// <summary>
    /// Unlike DEFAULT_FONT, which lives under UI/Prefab/Fonts, this font path starts at the Atlas/
    /// root inside a Backpack folder.
    /// </summary>
    public const string FANTASY_FONT = @"Atlas/Backpack/Fantasy/FantasyFont-Normal";

    //战斗数字字体
    public const string ADD_HP_FONT = @"UI/Fonts/NumFont4/NumFont - 4";

    //NGUI图标无边图集
    public const string TK_ICON_DATA = @"UI/Atlas/AtlasPackICON2/2dIcon";
    /// <summary>
    /// TK_ICON_DATA, TK_ICON_TEX, NGUI_ICON_ATLAS and ITEM_ATLAS all sit in the
    /// UI/Atlas/AtlasPackICON2 folder. None of them is built from a shared prefix, so moving that
    /// folder means editing each string separately.
    /// </summary>
    public const string TK_ICON_TEX = @"UI/Atlas/AtlasPackICON2/icon";

    //NGUI图标atlas
    public const string NGUI_ICON_ATLAS = @"UI/Atlas/AtlasPackICON2/AtlasPackItemICON";

    //登入界面
    public const string ACCOUNTLOGIN_PANEL =  @"UI/Prefab/AccountLogin/AccountLoginPanel";
    /// <summary>
    /// The login page paths repeat the UI/Prefab/AccountLogin/ prefix literally. A const may be
    /// built only from other constants, so a prefix const joined with + would still fold into one
    /// literal at compile time and would not change what callers receive.
    /// </summary>
    public const string ACCOUNTLOGIN_PAGE_CHECK_UPDATE =  @"UI/Prefab/AccountLogin/PageCheckUpdate";
    public const string ACCOUNTLOGIN_PAGE_LOCAL_LOGIN =  @"UI/Prefab/AccountLogin/PageLocalLogin";
    public const string ACCOUNTLOGIN_PAGE_PLATFORM_NOTICE =  @"UI/Prefab/AccountLogin/PagePlatformNotice";
    public const string ACCOUNTLOGIN_ACCOUNT_VIEW =  @"UI/Prefab/AccountLogin/AccountView";
    public const string ACCOUNTLOGIN_ENGINE =  @"UI/Prefab/AccountLogin/Engine";

    //系统界面
    public const string CLOSE_PANEL1 =         @"UI/Prefab/ClosePanel/ClosePanel";
    /// <summary>
    /// BackPlane sits in the same ClosePanel folder as CLOSE_PANEL1. CLOSE_PANEL1 and CLOSE_PANLE,
    /// further down, hold exactly the same string, so either name reaches the same asset.
    /// </summary>
    public const string CLOSE_PANEL2 =         @"UI/Prefab/ClosePanel/BackPlane";
    public const string MASK =                  @"UI/Prefab/Common/Mask";

    //战斗界面
    public const string HURTEFFECT =            @"Prefabs/Common/HurtEffect";
    /// <summary>
    /// HURTEFFECT and HURTNUM start at Prefabs/ with no UI/ segment. PLAYER_HURT_ANI on the next
    /// line uses the UI/Prefab/ root instead.
    /// </summary>
    public const string HURTNUM =               @"Prefabs/Common/HurtNum";
    /// <summary>
    /// PLAYER_HURT_ANI is static rather than const, so its value is read at run time and any code
    /// may assign a new path to it. For the same reason it cannot appear where C# demands a
    /// compile-time constant, such as a case label, an attribute argument or another const
    /// initializer.
    /// </summary>
    public static string PLAYER_HURT_ANI =      @"UI/Prefab/Fight/NumberEffect";

    public const string WARN =                  @"UI/Prefab/Common/Warn";
    /// <summary>
    /// EFFECT_ATLAS starts at the Atlas/ root like FANTASY_FONT. Its folder and file segments are
    /// both named Effect.
    /// </summary>
    public const string EFFECT_ATLAS =           @"Atlas/Effect/Effect";
    public const string TIP =                   @"UI/Prefab/Common/Tip";
    /// <summary>
    /// C# identifiers are case-sensitive, so GetItemTip and GETITEMTIP on the next line are two
    /// separate members. They point at the prefabs GetItemTip and GetItemTip2 respectively.
    /// </summary>
    public const string GetItemTip =            @"UI/Prefab/Common/GetItemTip";
    public const string GETITEMTIP =            @"UI/Prefab/Common/GetItemTip2";
    public const string MAREEN =                  @"UI/Prefab/Common/Mareen";
    public const string BILIBILI =                  @"UI/Prefab/Common/BiliBili";
    public const string BUYSTA_PANEL =          @"UI/Prefab/Common/BuyStaPanel";
    public const string SCROLL_INFO_VIEW =      @"UI/Prefab/Common/ScrollInfoView";
    public const string CENTER_LABEL =          @"UI/Prefab/Common/CenterTip";
    /// <summary>
    /// CENTER_LABEL1 names a distinct prefab, CenterTip1, not a second reference to CenterTip.
    /// </summary>
    public const string CENTER_LABEL1 =          @"UI/Prefab/Common/CenterTip1";
    public const string VALUE_TIPS =            @"UI/Prefab/Common/ValueTips";
    /// <summary>
    /// The identifier and the prefab file share the spelling Comfirm. Renaming the constant does
    /// not rename the asset file, and renaming the file does not update this string.
    /// </summary>
    public const string COMFIRM_PANEL =         @"UI/Prefab/Common/ComfirmPanel";   //小面板
    public const string FLY_ITEM_FU =    @"UI/Prefab/Common/FlyItemFu";
    /// <summary>
    /// FLY_ITEM_FU and FLY_ITEM_SUNNY live in UI/Prefab/Common. The plain FLY_ITEM further down is
    /// a separate prefab under UI/Prefab/Map.
    /// </summary>
    public const string FLY_ITEM_SUNNY = @"UI/Prefab/Common/FlyItemSunny";

    /// <summary>
    /// This tip prefab sits in the BackPack folder even though it is listed among the common
    /// controls.
    /// </summary>
    public const string NEW_TIPS =              @"UI/Prefab/BackPack/NewNoramlTips";

    //公共界面控件
    public const string MONEY_TOOL =            @"UI/Prefab/Common/MoneyTool";          //货币相关
    public const string INPUTDIALOG =           @"UI/Prefab/Common/inputDialog";         //提示面板
    /// <summary>
    /// The value ends in a slash, so it is a folder prefix. For example, LOGIN_AVATAR_VIEW + "name"
    /// yields "UI/Texture/Login/name", while adding "/name" would produce a doubled slash.
    /// </summary>
    public const string LOGIN_AVATAR_VIEW = @"UI/Texture/Login/";

    /////////////////////////////////////////////////////////////////////////////////////
    //主界面
    /////////////////////////////////////////////////////////////////////////////////////
    public const string MORE_FUNCTION_PANEL =  @"UI/Prefab/MainPanel/MoreFunctionPanel";
    public const string FUNCTION_GROUP_PANEL =  @"UI/Prefab/MainPanel/FunctionGroupView";
	/// <summary>
	/// OS_MONEY_PANEL lives under MainPanel and is a different prefab from MONEY_TOOL in
	/// UI/Prefab/Common.
	/// </summary>
	public const string OS_MONEY_PANEL =  @"UI/Prefab/MainPanel/MoneyPanel";

    //角色界面
    public const string PERSIONAL_PANEL =       @"UI/Prefab/Role/RolePanel_new";
    /// <summary>
    /// The role panel path ends in RolePanel_new, so the _new suffix is part of the file name that
    /// must be matched.
    /// </summary>
    public const string PERSIONAL_INFO_PANEL =  @"UI/Prefab/Role/PropertyPanel";
    public const string PERSIONAL_PROPERTY_ITEM =@"UI/Prefab/Role/PropertyItem";
    //avatar图片路径
    public const string ROLE_BODY_IMAGE_PATH =  @"AvatarView/ImageBody/";
    /// <summary>
    /// The avatar image prefixes start at AvatarView/ rather than UI/ and end in a slash.
    /// ROLE_BODY_IMAGE_PATH + "x" gives "AvatarView/ImageBody/x", and ROLE_WEAPON_IMAGE_PATH + "x"
    /// gives "AvatarView/ImageWeapon/x".
    /// </summary>
    public const string ROLE_WEAPON_IMAGE_PATH = @"AvatarView/ImageWeapon/";

    //保险
    public const string INSURANCE_PANEL        = @"UI/Prefab/Role/InsurancePanel";


    //强化界面
    public const string CRAFT_PANEL =         @"UI/Prefab/Craft/CraftPanel2";
    public const string CRAFT_STRENGTHEN_SUCCESS_ANI =         @"UI/Prefab/Craft/StrengthenSuccessAni";
    public const string CRAFT_HINT_PANEL =    @"UI/Prefab/Craft/CraftHintPanel";
    public const string CRAFT_TEST_PANEL =    @"UI/Prefab/Craft/CraftTestPanel";
    /// <summary>
    /// CRAFT_PANEL points at CraftPanel2. The page prefabs are numbered Page1 to Page4 in the order
    /// decompose, compose, strengthen, evolution, and those numbers are part of the file names
    /// themselves.
    /// </summary>
    public const string CRAFT_DECOMPOSE =     @"UI/Prefab/Craft/CraftPage1_Decompose";
    public const string CRAFT_COMPOSE =       @"UI/Prefab/Craft/CraftPage2_Compose";
    public const string CRAFT_STRENGTHEN =    @"UI/Prefab/Craft/CraftPage3_Strengthen";
    public const string CRAFT_EVOLUTION =     @"UI/Prefab/Craft/CraftPage4_Evolution";
    //宝石相关界面
    public const string GEM_PANLE           = @"UI/Prefab/Gem/GemPanel";
    public const string GEM_TIPS            = @"UI/Prefab/Gem/GemTip";
    public const string GEM_SOLD_PANLE      = @"UI/Prefab/Gem/GemShopPanel";

    //领取奖励界面
    public const string REWARD_PANLE        = @"UI/Prefab/Reward/WeekTakePanel";
    public const string REWARD_VITALITY     = @"UI/Prefab/Reward/NewVitalityRewardPanel";
    public const string REWARD_EAT_CHICKEN  = @"UI/Prefab/Reward/EatChickenPanel";
    public const string REWARD_DESIGN_NAME  = @"UI/Prefab/Reward/DesignNamePanel";
    /// <summary>
    /// NEW_REWARD_VITALITY holds the same string as REWARD_VITALITY, so both names reach one
    /// prefab. Editing either constant changes only the callers of that name.
    /// </summary>
    public const string NEW_REWARD_VITALITY =  @"UI/Prefab/Reward/NewVitalityRewardPanel";

    //战力提升界面
    public const string POWER_PANLE         = @"UI/Prefab/Reward/PowerPanel";

    //面板动效特效
    public const string EFFECT_GROUP        = @"UI/Prefab/Common/EffectGroup"; 

    ////////////////////////////////////////////////////////////////////////////////
    //排行榜界面
    ////////////////////////////////////////////////////////////////////////////////
    public const string BILLBOARD_PANLE     = @"UI/Prefab/Billboard/BillboardPanel";
    
    /////////////////////////////////////////////////////
    //关闭游戏界面
    ////////////////////////////////////////////////////
    public const string CLOSE_PANLE         = @"UI/Prefab/ClosePanel/ClosePanel";

    ///////////////////////////////////////////////////
    //新手引导界面
    ///////////////////////////////////////////////////
    public const string NEWBIEGUIDE_PANLE   = @"UI/Prefab/NewbieGuide/NewbieGuidePanel";
    /// <summary>
    /// The grid prefab shares the NewbieGuide folder with NEWBIEGUIDE_PANLE.
    /// </summary>
    public const string GRID_PANLE =          @"UI/Prefab/NewbieGuide/GridPanel";

    ///////////////////////////////////////////////////////
    //幸运装备
    ///////////////////////////////////////////////////////
    public const string FU_PANLE            = @"UI/Prefab/FuPanel/FuPanel";

    //////////////////////////////////////////////
    //瞬间消息
    /////////////////////////////////////////////
    public const string INSTANTMESSAGE_BUTTON =  @"UI/Prefab/InstantMessage/InstantMessageButton";
    public const string INSTANTMESSAGE_TEMPLATE =  @"UI/Prefab/InstantMessage/InstantMessageTemplate";
    public const string INSTANTMESSAGE_PANEL = @"UI/Prefab/InstantMessage/InstantMessagePanel";

    ///////////////////////////////////////////////
    //背包界面
    ///////////////////////////////////////////////
    public const string BACKPACK_PANEL =        @"UI/Prefab/BackPack/BackPackPanel";
    /// <summary>
    /// Each Clone constant, here and in QUICKSHOP_CLONE and WAREHOUSE_CLONE, names a separate
    /// prefab file from its non-clone sibling.
    /// </summary>
    public const string BACKPACK_PANEL_Clone =        @"UI/Prefab/BackPack/BackPackClonePanel";
    public const string ROLECOM_PANEL =        @"UI/Prefab/BackPack/RoleComPanel";


    //礼包列表
    public const string BACKPACK_GIFT_PACKAGE_LIST_PANEL = @"UI/Prefab/BackPack/GiftPackageListPanel";


    public const string BACKPACK_QUICKSHOP_PANEL =       @"UI/Prefab/BackPack/QuickShopPanel";
    public const string BACKPACK_QUICKSHOP_CLONE =       @"UI/Prefab/BackPack/QuickShopClonePanel";

    //熔炼界面
    public const string BACKPACK_RECYLE_PANEL =  @"UI/Prefab/Craft/RecelyView";

    //道具提示窗口
    public const string ALERT_WINDOW =  @"UI/Prefab/Backpack/AlertWindow";
	/// <summary>
	/// The tip prefabs from here on use the folder spelling Backpack, while BACKPACK_PANEL and its
	/// neighbours use BackPack. Each value is kept exactly as written.
	/// </summary>
	public const string ITEM_TIPS =  @"UI/Prefab/Backpack/ItemTipNew";
    public const string EQUIP_TIPS =  @"UI/Prefab/Backpack/EquipTip";
    public const string COMPARE_TIPS = @"UI/Prefab/Backpack/CompareTip";
    public const string NORMAL_TIPS = @"UI/Prefab/Backpack/NormalTip";

    public const string BACKPACK_BETTER_EQUIP_PANEL = @"UI/Prefab/Backpack/BetterEquipPanel";

    public const string RED_POSION_PANEL = @"UI/Prefab/Backpack/RedPosionPanel";
    public const string BACKPACK_TRADE_NUM_PANEL = @"UI/Prefab/Backpack/TradeNumPanel";
    public const string BACKPACK_USE_ITEM_PANEL    = @"UI/Prefab/Backpack/UseItemPanel";
    public const string BACKPACK_GET_ITEM_PANEL    = @"UI/Prefab/Backpack/GetItemPanel";

    //道具百宝箱
    public const string ITEM_VIEW = @"UI/Prefab/Backpack/commonItemSlot";
    /// <summary>
    /// The two item slot prefabs follow different naming styles, commonItemSlot and CSlot_Temp2, in
    /// the same folder.
    /// </summary>
    public const string ITEM_VIEW2 =  @"UI/Prefab/Backpack/CSlot_Temp2";
    //提示
    public const string TEXT_TIPS =             @"UI/Prefab/Common/TextTip";


    //道具等级光效
    public const string ITEM_EFFECT_LV_SIX =  @"UI/Prefab/Backpack/EquimentLevelEffects6";
    /// <summary>
    /// The 6 and 10 in the prefab names match SIX and TEN in the constant names. Only these two
    /// level effects are named here.
    /// </summary>
    public const string ITEM_EFFECT_LV_TEN =  @"UI/Prefab/Backpack/EquimentLevelEffects10";

    ////////////////////////////////////////////////
    //人宗界面
    ////////////////////////////////////////////////
    public const string GUILD_HOST_PANEL =  @"UI/Prefab/Guild/GuildHostPanel";
    /// <summary>
    /// GUILD_PANEL points at NewGuildPanel, while GUILD_INFO_PANEL below points at GuildPanel. The
    /// constant names do not follow the file names.
    /// </summary>
    public const string GUILD_PANEL =  @"UI/Prefab/Guild/NewGuildPanel"; 

    public const string GUILD_UPDATE_PANEL =  @"UI/Prefab/Guild/UpdateGuildPanel";
    public const string GUILD_APPLY_PANEL =  @"UI/Prefab/Guild/GuildApplyPanel";
    public const string GUILD_CREATE_PANEL =  @"UI/Prefab/Guild/CreateGuildPanel";
    public const string GUILD_INFO_PANEL =  @"UI/Prefab/Guild/GuildPanel";
    /// <summary>
    /// The guild page prefabs nest one level deeper than the rest, under Page/&lt;Area&gt;/, for
    /// example Page/Shop and Page/Hall.
    /// </summary>
    public const string GUILD_SHOP_PANEL = @"UI/Prefab/Guild/Page/Shop/GuildShopPanel";
    public const string GUILD_HALL_PANEL = @"UI/Prefab/Guild/Page/Hall/HallPanel";
    public const string GUILD_DONATE_VIEW = @"UI/Prefab/Guild/Page/Donate/DonatePanel";
    public const string GUILD_BOSS_VIEW = @"UI/Prefab/Guild/Page/Boss/GuildBossView";
    public const string GUILD_NUGGETS_VIEW = @"UI/Prefab/Guild/Nuggets";
    public const string GUILD_MANAGER_MEMBER_VIEW = @"UI/Prefab/Guild/Page/Member/MemberView";
    public const string GUILD_APPLY_MEMBER_PANEL = @"UI/Prefab/Guild/Page/Member/ApplyMemberView";
    public const string GUILD_QUIT_PANEL = @"UI/Prefab/Guild/Page/Member/QuitGuildPanel";
    public const string GUILD_ARRANGE_COMFIRM_PANEL = @"UI/Prefab/Guild/Page/Member/ArrangeComfirmPanel";
    public const string GUILD_QUIT_MEMBER_COMFIRM_PANEL = @"UI/Prefab/Guild/Page/Member/QuitMemberComfirmPanel";
    public const string GUILD_LOG_VIEW = @"UI/Prefab/Guild/Page/Log/GuildLogPanel";

    public const string GUILD_INFO_VIEW = @"UI/Prefab/Guild/Page/Info/GuildInfo";
    public const string GUILD_LEVEL_UP_PANEL = @"UI/Prefab/Guild/Page/Info/LevelUpGuildPanel";
    
    /// <summary>
    /// GUILD_AREA_BG is a texture folder prefix ending in a slash. A file name must be concatenated
    /// to it to form a full path.
    /// </summary>
    public const string GUILD_AREA_BG = @"UI/Texture/Guild/";

    /// <summary>
    /// Several constant names here do not match their files. GUILD_ADD_PRICE_PANEL is
    /// AreaApllyPanel, GUILD_AREA_HELP_PANEL is GuildActivityPanel and GUILD_WAR_RANK_PANEL is
    /// AreaFightInfoView. When tracing an asset back to its constant, search by value.
    /// </summary>
    public const string GUILD_ADD_PRICE_PANEL = @"UI/Prefab/Guild/AreaApllyPanel";
    public const string MANOR_WAR_READY_PANEL = @"UI/Prefab/Guild/ManorWarReadyPanel";
    public const string GUILD_AREA_HELP_PANEL = @"UI/Prefab/Guild/GuildActivityPanel";
    public const string GUILD_WAR_RANK_PANEL = @"UI/Prefab/Guild/AreaFightInfoView";
    public const string GUILD_ACCEPT_GUILD_PANEL = @"UI/Prefab/Guild/AcceptGuildPanel";

    //帮会列表
    public static string GUILD_RANK_ITEM = @"UI/Prefab/Guild/GuildRankItem";
    /// <summary>
    /// These list-item prefabs are const. GUILD_RANK_ITEM just above and GUILD_LOG_ITEM below are
    /// static, so only the static ones can be reassigned at run time.
    /// </summary>
    public const string GUILD_APPLY_ITEM = @"UI/Prefab/Guild/GuildApplyItem";
    public const string GUILD_NOTICE_MEMBER_ITEM = @"UI/Prefab/Guild/NoticeMemberInfoItem";
    public const string GUILD_APPLY_MANAGER_ITEM = @"UI/Prefab/Guild/GuildManagerApplyItem";
    public const string GUILD_MEMBER_INFO_ITEM = @"UI/Prefab/Guild/MemberItem";
    public const string GUILD_MEMBER_INFO_BANGHUI = @"UI/Prefab/Guild/BangHuiTiao";
    public const string GUILD_MEMBER_INFO_FRIEND = @"UI/Prefab/Guild/FriendLabel";


    //日志
    public static string GUILD_LOG_ITEM = @"UI/Prefab/Guild/Page/Log/GuildLogItem";

    //权限设置
    public const string GUILD_ARRANGE_PANEL = @"UI/Prefab/Guild/ArrangePanel";
    public const string MEMBER_EDIT_ITEM = @"UI/Prefab/Guild/MemberInfoEditItem";

    //帮会副本
    public const string GUILD_DUNGEON_PANEL =  @"UI/Prefab/Guild/Page/Dungeon/GuildDungeonPanel";

    /////////////////////////////////////////////
    //地图界面
    //////////////////////////////////////////////
    public const string MAP_ITEM =  @"UI/Prefab/Map/Item";
    public const string MAP_CHEST_ITEM =  @"UI/Prefab/Map/MapChestItem";
    public const string MAP_FLAG_ITEM =  @"UI/Prefab/Map/Flag";
    public const string MAP_BUFF_ITEM =  @"UI/Prefab/Map/BuffEffect";
    /// <summary>
    /// HISTORY_RANK_TOP_VIEW is listed with the map items, but its value points into the Arena
    /// folder.
    /// </summary>
    public const string HISTORY_RANK_TOP_VIEW = @"UI/Prefab/Arena/HistoryTopPanel";
    /// <summary>
    /// MAP_STON_NPC resolves to StoneNpc, so the file name is spelled differently from the
    /// constant.
    /// </summary>
    public const string MAP_STON_NPC =  @"UI/Prefab/Map/StoneNpc";

    ///////////////////////////////////////////////
    //组队界面
    //////////////////////////////////////////////
    public const string PARTY_PANEL =  @"UI/Prefab/Party/PartyPanel";
    public const string PARTY_MESSAGE =  @"UI/Prefab/Party/PartyMessage";
    public const string PARTY_CALL =  @"UI/Prefab/Party/PartyCall";

    //////////////////////////////////////////////
    //翅膀界面
    /////////////////////////////////////////////
    public const string WING_PANEL =  @"UI/Prefab/Wing/WingNewPanel";
    /// <summary>
    /// The two wing image prefixes live under different roots: AvatarView/ImageWing/ and
    /// UI/Texture/WingImage/. Both end in a slash, so a name is appended to either one.
    /// </summary>
    public const string WING_IMAGE_PATH =  @"AvatarView/ImageWing/"; //翅膀图片路径
    public const string WING_PANEL_IMAGE_PATH = @"UI/Texture/WingImage/";

    /// <summary>
    /// These dotted Config.&lt;Name&gt; values contain no slash and end in Tbl, unlike the prefab
    /// paths. TPL_FRIEND_INVITE is static like TBL_FIND_BACK_CONFIG_TBL, and the TPL_ and TBL_
    /// prefixes do not change the form of the value.
    /// </summary>
    public static string TPL_FRIEND_INVITE = @"Config.FriendInviteConfigTbl";
    public static string TBL_FIND_BACK_CONFIG_TBL = @"Config.FindBackConfigDataTbl";

    /// <summary>
    /// WING_NEW_PANEL holds the same string as WING_PANEL, so both names reach WingNewPanel.
    /// </summary>
    public const string WING_NEW_PANEL = @"UI/Prefab/Wing/WingNewPanel";
    public const string WING_NEW_UPGRADE_PANEL = @"UI/Prefab/Wing/WingUpgradePanel";

    //坐骑界面
    public const string RIDE_PANEL =  @"UI/Prefab/Ride/RidePanel";
    /// <summary>
    /// MOUNT_PANEL is the only mount entry in the Mount folder. The upgrade, effect and equipment
    /// prefabs next to it sit in the Ride folder.
    /// </summary>
    public const string MOUNT_PANEL =  @"UI/Prefab/Mount/MountPanel";
    public const string MOUNT_UPGRADE_PANEL =  @"UI/Prefab/Ride/MountUpgradePanel";
    /// <summary>
    /// RIDE_IMAGE_PATH is an AvatarView folder prefix ending in a slash, in the same form as the
    /// role and wing image prefixes.
    /// </summary>
    public const string RIDE_IMAGE_PATH = @"AvatarView/ImageRide/";
    public const string NEW_RIDE_PANEL =  @"UI/Prefab/Ride/NewRidePanel";
    public const string RIDE_EFFECT =  @"UI/Prefab/Ride/EffectLVUp";
    public const string NEW_RIDE_EQUIP_PANEL =  @"UI/Prefab/Ride/NewMountEquipPanel";


    ///////////////////////////////////////////
    //留言界面
    //////////////////////////////////////////
    public const string LEAVE_MESSAGE_PANEL =  @"UI/Prefab/LeaveMessage/LeaveMessagePanel";
    /// <summary>
    /// This panel is listed under the leave-message heading, but its path points into the
    /// LastActivity folder.
    /// </summary>
    public const string LAST_ACTIVITY_COM_PANEL =  @"UI/Prefab/LastActivity/LastActivityComPanel";
    ///////////////////////////////////////////
    // Boss房
    //////////////////////////////////////////
    public static string BOSS_HOME_DATA_TBL = @"Config.BossHomeDataTbl";

    ///////////////////////////////////////////////
    //副本
	///////////////////////////////////////////////
    public const string DUNGEONES_PANEL =  @"UI/Prefab/Dungeons/DungeonsPanel";
    public const string DUNGEONES_FLOOR_PANEL =  @"UI/Prefab/Dungeons/FloorPanel";
    public const string DUNGEONES_BOSS_PANEL =  @"UI/Prefab/Dungeons/BossPanel";
    public const string DUNGEONMAINDIAN =  @"UI/Prefab/Dungeons/ShowDian";
    public const string DUNGEON_EXP_PANEL =  @"UI/Prefab/Dungeons/ExpPanel";
    public const string DUNGEONSCENEPLANE =  @"UI/Prefab/Dungeons/DungeonScenePlane";
    public const string BOSSSHOWPLANE = @"UI/Prefab/Dungeons/BossShowPanel";
    public const string SEARCHBOSSPLANE =  @"UI/Prefab/Dungeons/SearchBoss";
    /// <summary>
    /// The cross-server prefabs are split across folders. CROSS_CHEST_PANEL and CROSS_SHOP_PANEL
    /// are in Dungeons, while CROSS_SERVICE_BATTLE_PANEL sits in DailyActivity.
    /// </summary>
    public const string CROSS_CHEST_PANEL =  @"UI/Prefab/Dungeons/CrossChestPanel";
    public const string DUNGEONFLOORSCENCEVIEW = @"UI/Prefab/Dungeons/FloorScenceView";
    public const string TEAMSCENCEVIEW = @"UI/Prefab/Dungeons/TeamScenceView";
    public const string TISHI_PLANE =  @"UI/Prefab/Dungeons/TiShiView";
    public const string JUEJINGVIEW =  @"UI/Prefab/Dungeons/JueJinView";
    public const string ENCOUNTER_SCENCE_VIEW = @"UI/Prefab/Dungeons/EncounterScenceView";
    public const string GUILDBOSS_SCENCE_VIEW = @"UI/Prefab/Dungeons/GuildBossScenceView";
    public const string ENCOUNTER_BUYCHANCE =  @"UI/Prefab/Dungeons/JingliBuy";
    public const string CROSS_SHOP_PANEL = @"UI/Prefab/Dungeons/CrossShopPanel";
    public const string CROSS_SERVICE_BATTLE_PANEL = @"UI/Prefab/DailyActivity/CrossServiceBattle";

    public const string DUNGEONTEAMPLANE =  @"UI/Prefab/Dungeons/DungeonTeamPanel";
    

    //激活活动界面
    public const string ExcitingAct_Panel =  @"UI/Prefab/ExcitingAct/ExcitingActPanel";
    /// <summary>
    /// The names in this group use mixed case with an _Panel suffix, such as ExcitingAct_Panel and
    /// SkyBox_Panel, unlike the upper-case names elsewhere. References must match that exact
    /// casing.
    /// </summary>
    public const string SkyBox_Panel =  @"UI/Prefab/ExcitingAct/SkyBox";
    public const string Chicken_Panel =  @"UI/Prefab/ExcitingAct/EatChicken";
    public const string BossHome_Panel =  @"UI/Prefab/ExcitingAct/BossHome";
    public const string MonsterAttack_Panel =  @"UI/Prefab/ExcitingAct/MonsterAttack";
    public const string OpenSkyBox_Panel =  @"UI/Prefab/ExcitingAct/OpenSkyBox";
    public const string LuckyPlayer_Panel = @"UI/Prefab/ExcitingAct/LuckyPlayer";
    public const string Open_Service_Panel = @"UI/Prefab/ExcitingAct/OpenServiceComPanel";
    public const string WorldBossRewardPanel = @"UI/Prefab/ExcitingAct/WorldBossRewardPanel";
    /// <summary>
    /// INVEST_GOLD_DIALOG is static among const neighbours, so it cannot be used in a case label
    /// and may be reassigned at run time.
    /// </summary>
    public static string INVEST_GOLD_DIALOG = @"UI/Prefab/ExcitingAct/InvestGoldDialog";

    ////////////////////////////////////////
    //Data
    ////////////////////////////////////////
    public static string ITEM_ATLAS = @"UI/Atlas/AtlasPackICON2/AtlasPackICON2";
    public static string FUNCTION_ATLAS = @"UI/Atlas/AtlasPackICON4/AtlasPackICON4";
    /// <summary>
    /// ITEM_LOADER_NAME equals the final segment of ITEM_ATLAS, "AtlasPackICON2".
    /// </summary>
    public static string ITEM_LOADER_NAME = @"AtlasPackICON2";
    /// <summary>
    /// FUNCTION_LOADER_NAME equals the final segment of FUNCTION_ATLAS, "AtlasPackICON4".
    /// </summary>
    public static string FUNCTION_LOADER_NAME = @"AtlasPackICON4";

    ///////////////////////////////////////
    //幻化界面
    ///////////////////////////////////////
    public const string WAKAN_PANEL =  @"UI/Prefab/Wakan/WakanPanel";

    //拍卖
    public const string AUCTION_PANEL =         @"UI/Prefab/Auction/AuctionPanel";
    public const string AUCTION_BUY_TIPS =      @"UI/Prefab/Auction/AuctionTips";

    //经脉界面
    public const string MERIDIANS_PANEL =  @"UI/Prefab/Meridians/MeridiansPanel";

    //仓库界面
    public const string WAREHOUSE_PANEL =  @"UI/Prefab/Warehourse/WareHousePanel";
    /// <summary>
    /// The warehouse folder is spelled Warehourse, and both the panel and clone values depend on
    /// that spelling.
    /// </summary>
    public const string WAREHOUSE_CLONE =  @"UI/Prefab/Warehourse/WareHouseClonePanel";

    //阵营战界面
    public static string COMMON_TIP_PANEL = @"UI/Prefab/Common/TipsPanel";
    public const string CAMPWAR_PANEL =  @"UI/Prefab/CampWar/CampWarPanel";
	public const string CAMPWAR_ROB_FLAG_PANEL =  @"UI/Prefab/CampWar/CampWarFlagPanel";
    public const string NEWCAMPWAR_PANEL =  @"UI/Prefab/CampWar/NewCampWarPanel";
	public const string CAMPWAR_MANORRULE = @"UI/Prefab/CampWar/CampWarManorRule";
	public const string CAMPWAR_SABERRULE = @"UI/Prefab/CampWar/CampWarSaberRule";
    /// <summary>
    /// The existing trailing comments in this group, such as info here, are the only notes given
    /// for these values.
    /// </summary>
    public const string NEWCAMPWARSHOW_PANEL =  @"UI/Prefab/CampWar/CampWarInfoView";                   //info
    public const string GUILD_AREA_WAR_VIEW = @"UI/Prefab/CampWar/PageGuild";
    public const string CAMPWAR_HONOR_VIEW = @"UI/Prefab/CampWar/PageRank";

    public static string FIND_BACK_COMFIRM_PANEL = @"UI/Prefab/DailyActivity/Resource/FindBackComfirmPanel";

    public const string CAMPWAR_HONOR_PANEL =  @"UI/Prefab/CampWar/CampWarHonorPanel";
    /// <summary>
    /// CAMPWAR_RULE_INFO_PANEL holds the same string as CAMPWAR_HONOR_PANEL, so the two names load
    /// one prefab.
    /// </summary>
    public const string CAMPWAR_RULE_INFO_PANEL =  @"UI/Prefab/CampWar/CampWarHonorPanel";          //sendinfo

    public static string CAMPWAR_REWARD_INFO_PANEL = @"UI/Prefab/CampWar/CampWarShowPanel";               //前三公告

    //珍稀装备
    public const string RARE_EQUIP_PANEL =  @"UI/Prefab/RareEquip/RareEquipPanel";
    public const string RARE_COM_PANEL =  @"UI/Prefab/RareEquip/RareComPanel";

    //竞技场
    public const string ARENA_PANEL =  @"UI/Prefab/Arena/ArenaPanel";
    public const string ARENA_REWARD_PANEL =  @"UI/Prefab/Arena/ArenaRewardPanel";
    /// <summary>
    /// Both point-shop panels live under the Arena folder, including the dungeon one.
    /// </summary>
    public const string ARENA_CLASH_MALL_PANEL =  @"UI/Prefab/Arena/ClashPointShopPanel";
    public const string DUNGEON_POINT_MALL_PANEL =  @"UI/Prefab/Arena/DungeonPointShopPanel";

    //交易所
    public static string SELL_HALL_PANEL = @"UI/Prefab/SellHall/SellPanel";
    /// <summary>
    /// The three sell hall paths are static, not const, so their values are read at run time and
    /// can be changed by assignment.
    /// </summary>
    public static string SELL_BUY_SEARCH_PANEL = @"UI/Prefab/SellHall/SellSearchPanel";
    public static string SELL_SOLD_CONFIG_PANEL = @"UI/Prefab/SellHall/SellSoldPanel";

    //活动界面
    public const string ACTIVITY_PANEL =  @"UI/Prefab/Activity/ActivityPanel";
    public const string OPEN_CHEST_PANEL =  @"UI/Prefab/Activity/OpenChestPanel";

    public const string ONLINE_ACTIVITY_PANEL =  @"UI/Prefab/Activity/OnlineActivityPanel";
    public const string WIFI_ACTIVITY_PANEL =  @"UI/Prefab/Activity/WifiActivityPanel";
    /// <summary>
    /// The awards prefabs for the Wi-Fi and online activities sit under DailyActivity/DailyAwards,
    /// not beside their panels in the Activity folder.
    /// </summary>
    public const string WIFI_ACTIVITY_AWARDS_PANEL =  @"UI/Prefab/DailyActivity/DailyAwards/WiFiAwards";
    public const string ONLINE_ACTIVITY_AWARDS_PANEL =  @"UI/Prefab/DailyActivity/DailyAwards/ShowAwardsPanel";
    public const string NEWACTIVITY_PANEL =  @"UI/Prefab/Activity/NewActivityPanel";
    public const string MOUNT_ACT_PANEL =  @"UI/Prefab/Activity/MountAct/MountActPanel";
    public const string STONE_ACT_PANEL =  @"UI/Prefab/Activity/StoneAct/StoneActPanel";
    public const string WING_ACT_PANEL =  @"UI/Prefab/Activity/WingAct/WingActPanel";
    public const string FEED_BACK_COM_PANEL =  @"UI/Prefab/Activity/FeedBackComPanel";
    public const string ACT_UPDATE_COM_PANEL = @"UI/Prefab/DailyActivity/ActUpdateComPanel";

    public const string LOGIN_AWARDS_PANEL = @"UI/Prefab/DailyActivity/DailyAwards/LoginAwards";

    //玩家交互
    public const string PLAYER_INTERACTION_PANEL =  @"UI/Prefab/PlayerInteraction/PlayerInteractionPanel";

    //复活货比
    public const string REVIVE_ALERT =  @"UI/Prefab/Revive/ReviveAlert";

    //勋章界面
    public const string MEDAL_PANEL =  @"UI/Prefab/Medal/MedalPanel";

    /// <summary>
    /// TPL_SKILL_EFFECT and TPL_SKILL_BUFF use a slash form, Config/Name, and are const.
    /// "Config/SkillEffectTpl" and a dotted "Config.SkillEffectTpl" would be different strings.
    /// </summary>
    public const string TPL_SKILL_EFFECT = @"Config/SkillEffectTpl";
    public const string TPL_SKILL_BUFF = @"Config/SkillBuffTpl";

    /// <summary>
    /// The animation folder values have no @ prefix, but that changes nothing because they contain
    /// no backslash. Each ends in a slash, so NPC_ANI_PATH + "x" gives "Animation/bignpc/x".
    /// </summary>
    public static string NPC_ANI_PATH = "Animation/bignpc/";           //NPC动作
    public static string MONSTER_ANI_PATH = "Animation/monster/";     //怪物动作
    public static string PET_ANI_PATH = "Animation/pet/";              //宠物动作
    /// <summary>
    /// MERCE_ANI_PATH holds a bare name with no folder and no trailing slash, unlike its
    /// neighbours. Concatenating a name directly to it adds no separator.
    /// </summary>
    public static string MERCE_ANI_PATH = "s_30001"; 
    public static string HERO_MAN_ANI_PATH = "Animation/hero_new/man/";        //人物动作头发
    public static string HERO_WOMEN_ANI_PATH = "Animation/hero_new/women/";         
    /// <summary>
    /// The man, women and shadow hero folders share the prefix Animation/hero_new/.
    /// DEFAULT_AVATAR_ANIMATION further down extends the shadow folder.
    /// </summary>
    public static string HERO_SHADOW_ANI_PATH = "Animation/hero_new/shadow/";  
    public static string WING_ANI_PATH = "Animation/wing_new/";     //翅膀动作
    /// <summary>
    /// WING_SHADOW_ANI_PATH and WING_ANI_PATH hold the same folder string, so anything appended to
    /// either resolves identically.
    /// </summary>
    public static string WING_SHADOW_ANI_PATH = "Animation/wing_new/";   //外观
    public static string WEAPON_ANI_PATH = "Animation/weapon_new/"; //武器动作
    public static string FASHION_ANI_PATH = "Animation/fashion/";      //时装动作

    /// <summary>
    /// The version, task and level-up effect paths from here are static strings, even though they
    /// are plain prefab paths like the const ones above.
    /// </summary>
    public static string VERSION_UPDATE_PANEL = @"UI/Prefab/Version/VersionUpdateInfoPanel";

    public static string TASK_COMP_EFFECT = @"UI/Prefab/Task/MissionCompEffect";
    public static string LEVEL_UP_POP_EFFECT = @"UI/Prefab/Map/LevelUp";

    /// <summary>
    /// Despite the TPL_ prefix, these three values are prefab paths under UI/Prefab/Map, not dotted
    /// Config names. The prefix alone does not tell the two forms apart.
    /// </summary>
    public static string TPL_MAP_TRANS_VIEW = @"UI/Prefab/Map/TransferEffect";
    public static string TPL_MAP_FIRE_VIEW = @"UI/Prefab/Map/GroundFire";
    public static string TPL_MAP_DIAMOND_VIEW = @"UI/Prefab/Map/GroundDiamond";
    /// <summary>
    /// QUICK_BUY_DIALOG is a prefab path. TPL_QUICK_BUY further down is the dotted
    /// Config.QuickBuyDataTbl name, a different kind of value.
    /// </summary>
    public static string QUICK_BUY_DIALOG = @"UI/Prefab/Mall/QuickBuyDialog";
    public static string TPL_MAP_CHEST_INFO = @"Config.SceneChestInfoTbl";
    public static string TPL_VIP_SPEAKER_INFO = @"Config.VipSpeakercfgTbl";
    public static string TPL_BILIBILI_POS_INFO = @"Config.BilibiliPosConfigTbl";
    /// <summary>
    /// This value ends in Tpl rather than Tbl, so matching the Tbl suffix would miss it.
    /// TPL_LUCKYBASECONFIG has both suffixes: LuckyBaseConfigTplTbl.
    /// </summary>
    public static string TPL_MAP_MASK_INFO = @"Config.MapMaskInfoTpl";
    public static string TPL_MAP_RESOURCE_INFO = @"Config.MapResourceInfoTbl";
    public static string TPL_MAP_INFO = @"Config.SceneTbl";
    /// <summary>
    /// TPL_MAP_TRANSFORM and TPL_TRANSFER further down both hold "Config.TransferTbl".
    /// </summary>
    public static string TPL_MAP_TRANSFORM = @"Config.TransferTbl";
    public static string TPL_MAP_MONSTER_INFO = @"Config.SceneMonTbl";
    public static string TPL_MONSTER = @"Config.MonDataTbl";
    public static string TPL_STRENGTHEN = @"Config.StrengthenTbl";
    public static string TPL_STRENGTHENRATIO = @"Config.StrengthenRatioTbl";
    /// <summary>
    /// The three strengthen entries name three distinct tables: StrengthenTbl, StrengthenRatioTbl
    /// and DataStrengthenLvRatioTbl.
    /// </summary>
    public static string TPL_STRENGTHENLVRATIO = @"Config.DataStrengthenLvRatioTbl";
    public static string TPL_GUILD_UP = @"Config.GuildUpgradeInfoTbl";
    public static string TPL_GUILD_SHOP_EX = @"Config.GuildShopDataTbl";
    /// <summary>
    /// TPL_GUILD_DUNGEON_DATA and TPL_GUILDDUNGEONDATA further down hold the same string. The guild
    /// dungeon pair TPL_GUILDGUILDDUNGEON and TPL_GUILDDUNGEONDUNGEON are different tables.
    /// </summary>
    public static string TPL_GUILD_DUNGEON_DATA = @"Config.GuildDungeonDataTbl";
    public static string TPL_GUILD_DONATE = @"Config.GuildDonateTbl";
    public static string TPL_GUILD_LOG = @"Config.GuildLogConfigTbl";
    public static string TPL_GUILD_MANOR = @"Config.GuildAreaInfoTbl";
    public static string TPL_DUNGEON = @"Config.DungeonTbl";
    public static string TPL_MainLineDungeonAward = @"Config.MainLineDungeonAwardTbl";
    public static string TPL_BLESSING = @"Config.BlessingConfigTbl";
    public static string TPL_WAKAN = @"Config.WakanTbl";
    public static string TPL_BUFF = @"Config.BuffcfgTbl";
    public static string TPL_COMPOSE = @"Config.ComposecfgTbl";
    public static string TPL_DECOMPOSE = @"Config.ResolvecfgTbl";
    public static string TPL_DUNGEON_STA = @"Config.BuyStaDataTbl";
    public static string TPL_DUNGEON_EXP = @"Config.ExpTemplateTbl";
    /// <summary>
    /// The name ends in a mixed-case Tbl. The identifier must be written exactly like this to
    /// compile.
    /// </summary>
    public static string TPL_DUNGEON_PRACTICETbl = @"Config.BuyDungeonPracticeDataTbl";
    /// <summary>
    /// TPL_DUNGEON_BOSSHOME resolves to ActiveSceneTimeTbl, which is a different table from
    /// BOSS_HOME_DATA_TBL's BossHomeDataTbl.
    /// </summary>
    public static string TPL_DUNGEON_BOSSHOME = @"Config.ActiveSceneTimeTbl";
    public static string TPL_NPC = @"Config.NpcTbl";
    public static string TPL_SHOP = @"Config.NpcShopTbl";
    public static string TPL_NPC_FUN = @"Config.NpcFunTbl";
    public static string TPL_NPC_TRANSMIT = @"Config.NpcTransferTbl";
    public static string TPL_GOODS = @"Config.GoodscfgTbl";
    public static string TPL_SKILL = @"Config.SkillcfgTbl";
    public static string TPL_SKILLUP = @"Config.SkillupcfgTbl";
    /// <summary>
    /// TPL_WING (WingcfgTbl) and TPL_WING_NEW (WingcfgnewTbl) are separate tables.
    /// </summary>
    public static string TPL_WING = @"Config.WingcfgTbl";
    public static string TPL_TASK = @"Config.TaskcfgTbl";
    public static string TPL_STAR_TASK = @"Config.DailyTaskStarDataTbl";
    public static string TPL_STAR_DAILY_TASK_TASK = @"Config.DailyTaskConfigDataTbl";
    public static string TPL_TASKTALK = @"Config.TaskTalkTbl";
    /// <summary>
    /// The value is identical to TPL_MAP_TRANSFORM's. TPL_TRANSFER_TBL in the equipment group is a
    /// different table despite its similar name.
    /// </summary>
    public static string TPL_TRANSFER = @"Config.TransferTbl";
    public static string TPL_LUCKY_PLAYER = @"Config.RandomEventContentTbl";
    public static string TPL_DAILY_TASK_FINISH = @"Config.DailyTaskFinishTbl";
    public static string TPL_TIPS = @"Config.TipsDataTbl";
    public static string TPL_LOADING_HINT = @"Config.CfgLoadingHintTbl";
    public static string TPL_MERIDIANS = @"Config.MeridianscfgTbl";
    public static string TPL_AUTO_ATK_SKILL = @"Config.AutoAtkSkillCfgTbl";
    public static string TPL_PRACTICES = @"Config.PracticecfgTbl";
    public static string TPL_PET = @"Config.PetDataTbl";
    public static string TPL_MOUNT = @"Config.MountcfgTbl";
    public static string TPL_MOUNT_SOUL = @"Config.MountsoulcfgTbl";
    public static string TPL_MOUNT_SKILL = @"Config.DataMountSkillTbl";
    public static string TPL_MOUNT_EQUIP_ACTIVE_ADD = @"Config.MountEquipExtraAttrsDataTbl";
    public static string TPL_MOUNT_ACT_TPL = @"Config.MountActivityCfgTbl";
    public static string TPL_CROSS_SERVICE_BATTLE_TPL = @"Config.CrossServiceBattleConfigTbl";
    public static string TPL_CROSS_REFRESH_TPL = @"Config.CollectRefreshDataTbl";
    public static string TPL_CROSS_COLLECTDATA_TPL = @"Config.CollectDataTbl";
    public static string TPL_RARE_WEAR_TPL = @"Config.DataGodEquipTbl";
    public static string TPL_GOLDEN_GET_DESC_TPL = @"Config.DataGoldenGetDescTbl";
    public static string TPL_FASHION = @"Config.DataFashionTbl";
    /// <summary>
    /// ShowFashionBuyPanel is a prefab path inside the run of table names, and its identifier is in
    /// mixed case.
    /// </summary>
    public static string ShowFashionBuyPanel = @"UI/Prefab/BackPack/ShowFashionBuy";
    public static string TPL_RARE_WEAPON_ACTIVE_TPL = @"Config.DataActiveGodWeaponCfgTbl";
    public static string TPL_RARE_WEAPON_PRATICE_TPL = @"Config.DataPraticeGodWeaponCfgTbl";
    public static string TPL_DATA_AUCTION_CONFIG = @"Config.DataAuctionTbl";
    public static string TPL_RARE_WEAPON_REFRESH_TPL = @"Config.DataRefreshGodWeaponCfgTbl";
    public static string TPL_STONE_ACT_TPL = @"Config.GemstoneActivityCfgTbl";
    public static string TPL_FEED_BACK_ACT_REWARD_TPL = @"Config.FeedbackRewardCfgTbl";
    public static string TPL_FEED_BACK_ACT_CONTROL_TPL = @"Config.FeedbackControlCfgTbl";
    public static string TPL_PLAYER_LV_UP = @"Config.PlayerlvcfgTbl";
    public static string TPL_POWER = @"Config.PowercfgTbl";
    public static string TPL_LUCKYITEM = @"Config.LuckyItemTbl";
    public static string TPL_LUCKYEXCHANGE = @"Config.DataLuckyExchangeTbl";
    public static string TPL_LUCKYCONFIG = @"Config.LuckyConfigTbl";
    public static string TPL_LUCKYBASECONFIG = @"Config.LuckyBaseConfigTplTbl";
    public static string TPL_TITLE = @"Config.TitlecfgTbl";
    public static string TPL_MEDAL = @"Config.MedalUpgradeTbl";
    /// <summary>
    /// TPL_RANDNAME is the only dotted name here that carries a folder prefix, DataTPL/. Its value
    /// is "DataTPL/Config.NamesDataTbl", not "Config.NamesDataTbl".
    /// </summary>
    public static string TPL_RANDNAME = @"DataTPL/Config.NamesDataTbl";
    public static string TPL_MASKNAME = @"Config.WordsDataTbl";
    public static string TPL_GEM_UPGRADE = @"Config.StoneUpdateCfgTbl";
    public static string TPL_SIGNDATA = @"Config.SignDataTbl";
    public static string TPL_LIVENESS = @"Config.LivenessConfigTbl";
    public static string TPL_MYPOWERFDATA = @"Config.MyPowerFDataTbl";
    public static string TPL_LIVENESSREARD = @"Config.DataLivenessRewardTbl";
    public static string TPL_SECRETARY = @"Config.SecretaryDataTbl";
    public static string TPL_GEM_UPGRADE_RATIO = @"Config.StoneUpdateRatioCfgTbl";
    public static string TPL_VIP = @"Config.VipDataTbl";
    public static string TPL_GIFT = @"Config.GiftDataTbl";
    public static string TPL_NEWBIE_GUIDE = @"Config.GuideInfoTbl";
    public static string TPL_RECHARGE_DATA = @"Config.RechargeDataTbl";
    public static string TPL_CELL_BUY = @"Config.CellbuycfgTbl";
    public static string TPL_TASK_DAILY_COUNT = @"Config.DailyTaskCountDataTbl";
    public static string TPL_FUNC_OPEN = @"Config.FunctionOpenCfgTbl";
    public static string TPL_CFGGEMSTONECELLMOSACI = @"Config.CfgGemstoneCellMosaicTbl";
    public static string TPL_CLASH_COUNT = @"Config.ClashcountcfgTbl";
    public static string TPL_CLASH_REWARD = @"Config.ClashrewardcfgTbl";
    public static string TPL_CLASH_CHALLENGE_REWARD = @"Config.ClashChallengeRewardDataTbl";
    public static string TPL_KILL_BOSS_REWARD = @"Config.KillBossActivityCfgTbl";
    public static string TPL_ACTIVITY = @"Config.ActivitycfgTbl";
    public static string TPL_KILLACTIVITY = @"Config.KillSpecialBossActivityCfgTbl";
    public static string TPL_KILLREWARDACTIVITY = @"Config.KillSpecialBossRewardCfgTbl";
    public static string TPL_SKILL_GROUP = @"Config.SkillGroupTbl";
    public static string TPL_FUNC = @"Config.FuncCfgTbl";
    public static string TPL_FUNC_INDEX = @"Config.FuncIndexCfgTbl";
    public static string TPL_SUBTYPE_UI = @"Config.SubTypeuiCfgTbl";
    public static string TPL_STRSUIT = @"Config.DataStrenSuitTbl";
    public static string TPL_LVEXTENDCELL = @"Config.LvextendcellcfgTbl";
    public static string TPL_RARE_EQUIP_GUIDE = @"Config.RareEquipGuidecfgTbl";
    public static string TPL_STONE_SUIT = @"Config.CfgStoneSuitTbl";
    public static string TPL_EQUIP_SUIT = @"Config.CfgEquipSuitDataTbl";
    public static string TPL_EQUIP_INSURE = @"Config.ConfigEquipInsureTbl";
    public static string TPL_EQUIP_BUY_BACK = @"Config.ConfigEquipRepurchaseTbl";
    public static string TPL_QUICK_BUY = @"Config.QuickBuyDataTbl";
    public static string TPL_GUILDGUILDDUNGEON = @"Config.DungeonGuildGuildDataTbl";
    public static string TPL_GUILDDUNGEONDUNGEON = @"Config.DungeonGuildDungeonDataTbl";
    public static string TPL_GUILDDUNGEONDATA = @"Config.GuildDungeonDataTbl";
    public static string TPL_BOSSSEARCH = @"Config.BossSearchDataTbl";
    public static string TPL_BOSSSTEAMDUNGEON = @"Config.TeamBossDataTbl";
    public static string TPL_CHONGLOUBUFFDATA = @"Config.ChonglouBuffDataTbl";
    public static string TPL_DATAWORLDBOSSOPEN = @"Config.DataWorldBossOpenTbl";
    /// <summary>
    /// The wing tables listed here and at TPL_WING are two separate entries, so data read through
    /// one name is not affected by the other.
    /// </summary>
    public static string TPL_WING_NEW = @"Config.WingcfgnewTbl";
    public static string TPL_DAILY_LOGIN_GIFT_UP = @"Config.LoginRewardConfigTbl";
    public static string TPL_EVOLUTION = @"Config.EvolutioncfgTbl";

    //地图界面
    public static string MAP_TILE_VIEW = @"UI/Prefab/Map/MapTile2d"; //地表层
    /// <summary>
    /// The map view prefabs sit under UI/Prefab/Map. The player parts go one level deeper, under
    /// Map/Player.
    /// </summary>
    public static string MAP_BODY_BUFF_EFFECT = @"UI/Prefab/Map/BodyBuffEffect";//buff特效
    public static string MAP_SKILL_EFFECT = @"UI/Prefab/Map/SkillEffect";//技能特效
    public static string MAP_PLAYER_VIEW = @"UI/Prefab/Map/Player/Player2D_new"; //人物
    /// <summary>
    /// MAP_MONSTER_VIEW and MAP_PLAYER_VIEW hold the same path, so players and monsters reach one
    /// prefab through two names.
    /// </summary>
    public static string MAP_MONSTER_VIEW = @"UI/Prefab/Map/Player/Player2D_new"; //怪物
    public static string MAP_SMALL_VIEW = @"UI/Prefab/Map/mapTiledUT"; //小地图
    /// <summary>
    /// FLY_ITEM lives in the Map folder and is a separate prefab from FLY_ITEM_FU and
    /// FLY_ITEM_SUNNY in Common.
    /// </summary>
    public static string FLY_ITEM = @"UI/Prefab/Map/FlyItem"; //飞行坐骑
    public static string HONOR_ITEM = @"UI/Prefab/Map/HonorItem";//击杀头像

    public static string PLAYER_BODY_PART =       @"UI/Prefab/Map/Player/BodyPart";         //模型
    /// <summary>
    /// The body and other parts share the UI/Prefab/Map/Player folder with the Bottom, EffectLayer
    /// and Header subfolders below.
    /// </summary>
    public static string PLAYER_OTHER_PART =      @"UI/Prefab/Map/Player/OtherPart";        //阴影

    public static string TARGET_EFFECT =          @"UI/Prefab/Map/Player/Bottom/TargetEffect"; //选中效果
    /// <summary>
    /// The selection and boss markers both live in the Player/Bottom subfolder.
    /// </summary>
    public static string BOSS_EFFECT =            @"UI/Prefab/Map/Player/Bottom/BossEffect"; //boss效果

    /// <summary>
    /// The effect layer is the only prefab in the Player/EffectLayer subfolder.
    /// </summary>
    public static string UEFFECT_LAYER =          @"UI/Prefab/Map/Player/EffectLayer/UEffectLayer"; //特效层

    /// <summary>
    /// The entries from here to BASE_HEADER all live in UI/Prefab/Map/Player/Header.
    /// </summary>
    public static string OPEN_CHEST_MARK =    @"UI/Prefab/Map/Player/Header/OpenChestMark";      //开宝箱中
    public static string FIGHT_MARK =    @"UI/Prefab/Map/Player/Header/FightMark";      //pk状态
    public static string PLAYER_NAME =            @"UI/Prefab/Map/Player/Header/PlayerName";       //名字
    public static string GUILD_NAME =             @"UI/Prefab/Map/Player/Header/GuildName";        //工会名
    public static string HP_BAR =                 @"UI/Prefab/Map/Player/Header/HPBar";              //血条
    public static string TEAM_VIEW =              @"UI/Prefab/Map/Player/Header/TeamIcon";          //队伍图标
    public static string CARD_ICON_VIEW =         @"UI/Prefab/Map/Player/Header/CardIcon";          //跨服卡标志
    public static string PLAYER_TITLE =           @"UI/Prefab/Map/Player/Header/PlayerTitle";        //称号
    /// <summary>
    /// PLAYER_TITLE and PLAYER_TITLE_Sprite share the same trailing comment but name two prefabs.
    /// The second one ends in _Sprite.
    /// </summary>
    public static string PLAYER_TITLE_Sprite =    @"UI/Prefab/Map/Player/Header/PlayerTitle_Sprite";        //称号
    public static string MONSTER_HONOR_VIEW =     @"UI/Prefab/Map/Player/Header/MonsterHonorView";
    public static string BASE_HEADER =           @"UI/Prefab/Map/Player/Header/BaseHeader";                         //通用头顶


    //世界地图表现
    public static string WORLD_MAP =             @"UI/Prefab/MapNavi/WorldMapPanel";
    public static string NEXT_FUNCTION =             @"UI/Prefab/NextFunction/NextFunctionPanel";

    //天天领大奖
    public static string NEW_BIG_WHEEL = @"UI/Prefab/BigWheel/NewBigWheelPanel";

    //战力变动界面
    public static string FIGHT_POWER_VIEW = @"UI/Prefab/fightPowerView/FightPowerView";

    //副本星级碎片
    public static string TBL_BREAK_EGG = @"Config.BreakEggDataTbl";
    /// <summary>
    /// DUNGEON_CHALLENGE_BG and DAILY_LOGIN_BG_TEXTURE hold the same folder prefix,
    /// "UI/Texture/BGTexture/".
    /// </summary>
    public static string DUNGEON_CHALLENGE_BG = @"UI/Texture/BGTexture/";

    public const string CHAT_PANEL =            @"UI/Prefab/Chat/ChatPanel";
    public const string CHAT_LABEL =            @"UI/Prefab/Chat/ContentLabel";
    public const string CHAT_ITEM =             @"UI/Prefab/Chat/MsgItem";
    /// <summary>
    /// The chat prefabs all sit in UI/Prefab/Chat. CHAT_MICRO_SPEAKER's file is named ButtonTalk.
    /// </summary>
    public const string CHAT_FACE =             @"UI/Prefab/Chat/Face";

    public const string CHAT_BTN_BLESSINGS =    @"UI/Prefab/Chat/BtnBlessing";
    public const string CHAT_VIP =              @"UI/Prefab/Chat/VIP";
    public const string CHAT_SEX =              @"UI/Prefab/Chat/ChatSex";
    public const string CHAT_MICRO_SPEAKER =    @"UI/Prefab/Chat/ButtonTalk";

    public const string TASK_INFO_PANEL = @"UI/Prefab/Task/NewTaskPanel";
    /// <summary>
    /// TASK_INFO_PANEL and NEW_INFO_PANEL hold the same string, NewTaskPanel.
    /// </summary>
    public const string NEW_INFO_PANEL = @"UI/Prefab/Task/NewTaskPanel";

    /// <summary>
    /// TASK_DAILY_INFO_ITEM starts at Prefabs/Task, like HURTNUM, rather than UI/Prefab/Task like
    /// the other task entries.
    /// </summary>
    public const string TASK_DAILY_INFO_ITEM = @"Prefabs/Task/DailyTaskListItem";

    public const string TASK_DIALOG_PANEL = @"UI/Prefab/Task/TaskDialogPanel";

    public const string TASK_TALK_PANEL = @"UI/Prefab/Task/TaskTalkPanel";

    /// <summary>
    /// The value equals HERO_SHADOW_ANI_PATH + "s_30002/s_30002_animation". It is written in full
    /// here, so editing HERO_SHADOW_ANI_PATH does not change it.
    /// </summary>
    public const string DEFAULT_AVATAR_ANIMATION = @"Animation/hero_new/shadow/s_30002/s_30002_animation";

    public const string TASK_DAILY_PANEL = @"UI/Prefab/Task/DailyTaskPanel";

    public const string TASK_AWARD_ITEM = @"UI/Prefab/Task/AwardItem";

    /// <summary>
    /// AVATAR_ANIMATION is the shared root of every animation folder above. For example,
    /// AVATAR_ANIMATION + "bignpc/" equals NPC_ANI_PATH, and the two effect folders below are also
    /// subfolders of it.
    /// </summary>
    public const string AVATAR_ANIMATION = @"Animation/";
    public const string SKILL_EFFECT_ANIMATION = @"Animation/Effect/";
    public const string UI_EFFECT_ANIMATION = @"Animation/UIEffect/";
    public const string SETTING_PANEL = @"UI/Prefab/Setting/SettingPanel";

	public const string SETTING_SELECT_PANEL = @"UI/Prefab/Setting/SelectItemPanel";

	public const string SKILL_PANEL = @"UI/Prefab/SkillNew/SkillPanel_new";
    public const string SOCIAL_PANEL = @"UI/Prefab/Social/SocialPanel";

    public const string SPECIAL_PANEL = @"UI/Prefab/Specia/SpecialPanel";

    public const string TRADE_PANEL = @"UI/Prefab/Trade/TradePanel";
    public const string TRADE_BACKPACK_PANEL = @"UI/Prefab/Trade/TradBackPanel";

    public const string MAIL_PANEL = @"UI/Prefab/Mail/MailPanel";
    /// <summary>
    /// MAIL_PANEL and NEW_MAIL_PANEL are two separate prefabs in the same Mail folder.
    /// </summary>
    public const string NEW_MAIL_PANEL = @"UI/Prefab/Mail/NewMailPanel";


    /// <summary>
    /// MALL_PANEL's file is ShopPanel, the same file name as NPC_SHOP_PANEL's in the Npc folder.
    /// Only the folder segment tells them apart.
    /// </summary>
    public const string MALL_PANEL = @"UI/Prefab/Mall/ShopPanel";
    public const string MALL_DIALOG_PANEL = @"UI/Prefab/Mall/MallDialog";
    public const string MALL_ITEM = @"UI/Prefab/Mall/MallItem";
    public const string LEVEL_ITEM_DIALOG = @"UI/Prefab/Mall/LevelItemDialog";

    /// <summary>
    /// PAGEE_VIEW is in Common4, while the currency, panel and dialog backgrounds that follow live
    /// under Mall.
    /// </summary>
    public const string PAGEE_VIEW = @"UI/Prefab/Common4/PageGroup";                           
    public const string CURRENCY_VIEW = @"UI/Prefab/Mall/Currency";                           
    public const string PANEL_VIEW = @"UI/Prefab/Mall/PanelBG";                               
    public const string PANEL2_VIEW = @"UI/Prefab/Mall/PanelBG2";
    public const string DIALOG_VIEW = @"UI/Prefab/Mall/DialogBG";

    public const string LUCKY_PANEL = @"UI/Prefab/Lucky/MainPanel";
    public const string LUCKY_REWARD_PANEL = @"UI/Prefab/Lucky/Reward";
    public const string LUCKY_EXCHANGE_PANEL = @"UI/Prefab/Lucky/PointsPanel";
    public const string LUCKY_BAG_PANEL = @"UI/Prefab/Lucky/BagPanel";

    public const string DAILY_ACTIVITY_PANEL = @"UI/Prefab/DailyActivity/DailyActivityPanel";

    /// <summary>
    /// TEST_UPDATE is a bare name with no folder, like OT and SERVER_INFO at the top.
    /// </summary>
    public const string TEST_UPDATE = @"TestUpdate";

    public const string COMBINED_SERVICE_COM_PANEL = @"UI/Prefab/CombinedServiceAct/CombinedServiceActComPanel";
    public const string FESTIVAL_PANEL = @"UI/Prefab/Festival/FestivalPanel";
    /// <summary>
    /// EGG_AND_BACK nests under Activity/Page, deeper than the other activity panels.
    /// </summary>
    public const string EGG_AND_BACK = @"UI/Prefab/Activity/Page/EggAndBack";

    public const string NPC_PANEL = @"UI/Prefab/Npc/NpcPanel";
    public const string NPC_TRANSMIT_PANEL = @"UI/Prefab/Npc/TransmitPanel";
    public const string NPC_SHOP_PANEL = @"UI/Prefab/Npc/ShopPanel";
    public const string ALL_SHOP_COM_PANEL = @"UI/Prefab/Npc/ShopComPanel";
    /// <summary>
    /// The NPC shop variants share the Npc folder. ALL_SHOP_COM_PANEL and CHEA_SHOP_PANEL are
    /// separate prefabs from NPC_SHOP_PANEL.
    /// </summary>
    public const string CHEA_SHOP_PANEL = @"UI/Prefab/Npc/CheaPanel";

    public const string MAPNAVI_PANEL = @"UI/Prefab/MapNavi/MapNaviPanel";
    public const string MAPNAVI_NPC = @"UI/Prefab/MapNavi/MapNaviNPC";
    public const string MAPNAVI_MONSTER = @"UI/Prefab/MapNavi/MapNaviMonster";
    public const string MAPNAVI_SPOT = @"UI/Prefab/MapNavi/MapNaviSpot";
    public const string MAPNAVI_POINT = @"UI/Prefab/MapNavi/NaviPoint";
    public const string MAPNAVI_END = @"UI/Prefab/MapNavi/NaviEND";
    /// <summary>
    /// RADAR_POINT is in the MapNavi folder, next to the navigation markers.
    /// </summary>
    public const string RADAR_POINT =  @"UI/Prefab/MapNavi/RadarPoint";

    //充值相关
    public const string RECHARGE_PANEL = @"UI/Prefab/Recharge/RechargePanel";
	public const string FREE_RECHARGE_DIALOG = @"UI/Prefab/Recharge/FreeRechargeDialog";

    public const string VIP_PANEL = @"UI/Prefab/Vip/VipPanel";
    public const string VIP_PRI_DIALOG = @"UI/Prefab/VIP/VipPriDialog";
    public const string VIP_TIPS = @"UI/Prefab/Vip/VipTips";
	
    /// <summary>
    /// The first recharge panel lives in the Gift folder, not in Recharge.
    /// </summary>
    public const string FIRST_RECHARGE_PANEL = @"UI/Prefab/Gift/FirstRechargePanel";

    public const string MYTH_PANEL = @"UI/Prefab/Myth/MythPanel";                             //绝世
    public const string MYTH_DIALOG_PANEL = @"UI/Prefab/Myth/MythDialog";
    public const string MYTH_TIPS_PANEL = @"UI/Prefab/Myth/MythTipsDialog";
    public const string CHECKPLAYER_PANEL = @"UI/Prefab/CheckPlayer/CheckPlayerPanel";

    public const string GUNGEON_EXIT_EFFECT =      @"UI/Prefab/Map/DungeonExitEffect";

    public const string LOADING_PANEL =  @"UI/Prefab/Loading/LoadingPanel";

    public const string UTILITY_JUMP_VIP_PANEL = @"UI/Prefab/Common4/Panel/JumpVIPPanel";
    /// <summary>
    /// Both jump panels nest under Common4/Panel.
    /// </summary>
    public const string UTILITY_JUMP_CHARGE_PANEL = @"UI/Prefab/Common4/Panel/JumpChargePanel";

public const string BOSS_ACT_PANEL =  @"UI/Prefab/Activity/BossAct/BossActView";
/// <summary>
/// These lines carry no indentation, but they sit inside the class braces, so they are members of
/// ResConfig like the rest.
/// </summary>
public const string BLOOD_BOSS_ACT_PANEL =  @"UI/Prefab/Activity/BossAct/BloodBossActView";
//CrossBattle
public const string CROSS_BATTLE_PANEL =  @"UI/Prefab/Dungeons/CrossBattleScene";
/// <summary>
/// The cross NPC prefab is CrossNpPanel, so its file name differs from the constant name.
/// </summary>
public const string CROSS_NPC_PANEL =  @"UI/Prefab/Dungeons/CrossNpPanel";

    public const string DAILY_LOGIN_GIFT_PANEL = @"UI/Prefab/DailyLoginGift/DailyLoginGiftPanel";
    public const string DAILY_LOGIN_BG_TEXTURE = @"UI/Texture/BGTexture/";
    public const string CLOSE_GAME_PANEL = @"UI/Prefab/DailyLoginGift/CloseGamePanel";
    public const string CHANGE_NAME_PANEL = @"UI/Prefab/Role/ChangeNamePanel";
    /// <summary>
    /// RENAME_DATA_TBL is a dotted Config name declared const. Most other dotted names are static,
    /// so this one can be used in case labels while those can be reassigned.
    /// </summary>
    public const string RENAME_DATA_TBL = @"Config.RenameDataTbl";


    //连续充值
    public static string TPL_CONTINUE_RECHARGE_REWARD_CONFIG = @"Config.ContinueRechargeRewardConfigTbl";

    public static string TPL_ACTIVITY_CONFIG = @"Config.ActivityConfigTbl";
    /// <summary>
    /// The condition table's value is spelled Acitivity, and the string must stay exactly as
    /// written to match.
    /// </summary>
    public static string TPL_ACTIVITY_CONDITION_CONFIG = @"Config.AcitivityConditionConfigTbl";

    public static string TPL_OPEN_SERVICE_CONFIG = @"Config.OpenServerActivityConfigTbl";
    public static string TPL_OPEN_SERVICE_REWARD_CONFIG = @"Config.OpenServerActivityRewardConfigTbl";
    public static string TPL_ONLINE_ACTIVITY_REWARD_CONFIG = @"Config.OnlineAwardCfgTbl";

    public static string TPL_MALL_DESC = @"Config.MallDescTbl";

    public static string TPL_NEW_SHOP_TBL = @"Config.DataNewShopTbl";
    public static string TPL_NEW_SHOP_GOODS_TBL = @"Config.DataNewShopGoodsTbl";
    //--------装备配置表-----------
    public static string TPL_GRADUALE =         @"Config.GradualecfgTbl";
    public static string TPL_STRENGTH_LIMIT_LV = @"Config.StrenLvLimitDataTbl";
    /// <summary>
    /// TPL_TRANSFER_TBL resolves to DataStrengthenExtendTbl and is not the same table as
    /// TPL_TRANSFER's TransferTbl.
    /// </summary>
    public static string TPL_TRANSFER_TBL =     @"Config.DataStrengthenExtendTbl";
    public static string TPL_REFRESH_TBL =     @"Config.DataReplaceTbl";

    public static string TPL_VIP_CARD =         @"Config.CardConfigTbl";

    public static string TPL_SCENE_FUNC =       @"Config.CfgSceneFuncTbl";

    /// <summary>
    /// TPL_ENCOUNTER's value is Config.CfgadventureTbl, so the constant name and the table name
    /// differ.
    /// </summary>
    public static string TPL_ENCOUNTER =         @"Config.CfgadventureTbl";
    public static string TPL_DUNGEON_CHALLENGE = @"Config.DungeonChallengecfgTbl";

    public static string TPL_WORLD_BOSS_PANEL =      @"Config.DataWorldBossPanelInfoTbl";
    public static string TPL_WORLD_BOSS_REWARD =      @"Config.DataWorldBossDamageAwardTbl";
    public static string TPL_WILL_OPEN_FUNCTION =   @"Config.FunctionOpenAfterConfigTbl";
    public static string TPL_DAILY_ACTIVITY_3 =          @"Config.ActivityWelfareConfigTbl";
    public static string TPL_DAILY_ACTIVITY_UPDATED_CONTENT = @"Config.ActivityUpdatedLabelConfigTbl";

    public static string TPL_BUY_COST_CONFIG =       @"Config.EnergyBuyDataTbl";
    public static string TPL_ACT_POST_CONFIG =   @"Config.ActivityPostLabelConfigTbl";
    public static string TPL_POST_CONTENT_CONFIG =    @"Config.PostContentIdConfigTbl";

    /// <summary>
    /// The TBL_ entries from here on hold the same dotted form as the TPL_ ones, and both prefixes
    /// are static strings.
    /// </summary>
    public static string TBL_GROW_GIFT_DATA_TBL = @"Config.GrowGiftDataTbl";

    //累计充值活动
    public static string TBL_RECHARGE_CONSUME_ACTIVITY_CONFIG = @"Config.RechargeConsumeActivityConfigTbl";
    public static string TBL_NEW_RECHARGE_CONSUME_ACTIVITY_CONFIG = @"Config.NewRechargeConsumeActivityConfigTbl";
    /// <summary>
    /// Three recharge-consume tables follow: the original config, a New variant and the reward
    /// table. Each one is a separate name.
    /// </summary>
    public static string TBL_RECHARGE_CONSUME_ACTIVITY_REWARD_DATA = @"Config.RechargeConsumeActivityRewardConfigTbl";
    public static string TBL_DATA_EXCHANGE_PEOPLE_BUY = @"Config.DataExhangePeopleBuyTbl";
    public static string TBL_DATA_PEOPLE_BUY = @"Config.DataPeopleBuyTbl";

    public static string TBL_OPERATEACTIVITYCONFIGTBL = @"Config.OperateActivityConfigTbl";
    public static string TBL_OPERATEACTIVITYREWARDCONFIGTBL = @"Config.OperateActivityRewardConfigTbl";

    public static string TBL_ACTIVITYEXCHANGETBL = @"Config.ActivitycomposecfgTbl";

    public static string TBL_TIMEACTTBL = @"Config.TimeActivityConfigTbl";
    public static string TBL_TIMEACTREWARDTBL = @"Config.TimeActiivtyRewardConfigTbl";

    public static string TBL_OPEN_SERVER_INVESTTBL = @"Config.OpenServerInvestConfigTbl";

    public static string TBL_MERG_EXP_TBL = @"Config.MergeExpDataTbl";
    /// <summary>
    /// The two merge tables differ only by Rate in their names: MergeExpDataTbl and
    /// MergeExpRateDataTbl.
    /// </summary>
    public static string TBL_MERG_RATE_TBL = @"Config.MergeExpRateDataTbl";

    /// <summary>
    /// MAP_PATH and PATH_GRID_PATH are the only values that start with a slash. Both share the
    /// "/Map Root/" prefix, including the space in Map Root.
    /// </summary>
    public static string MAP_PATH = @"/Map Root/MapBG";
    public static string PATH_GRID_PATH =  @"/Map Root/PathGrid";

}
