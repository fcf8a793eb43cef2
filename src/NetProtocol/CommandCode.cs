/*
 * Assigns integer message codes to the protocol's requests (_REQ) and responses (_RESP) as
 * compile-time constants, grouped by feature into ranges of thousands: 10000s account and server
 * list, 11000s cross fight, 12000s map, 13000s player, 14000s skill, 15000s goods, 16000s friends,
 * 17000s practice, 18000s camp battle, 19000s image fight and clash, 20000s activities, 22000s
 * mysterious shop, 23000s fashion, 26000s mounts, 27000s and 28000s wings, 31000s panels, 32000s
 * dungeons, 40000s guilds, 41000s transactions and auctions, 42000s tasks, 44000s mail, 45000s
 * ranks, 46000s mall and 61000s chat. A request and its reply usually carry the same number, so a
 * code alone does not say which way a message travels. Some names exist only as _RESP or only as
 * _REQ, and a few request and response names that differ share one value. Declaration order does
 * not follow numeric order, so the file cannot be read as a sorted table.
 */
namespace NetProtocol
{
    /// <summary>
    /// Contains only public const int fields, which C# makes implicitly static, so callers read
    /// them as CommandCode.NAME and no instance is needed. Const values are copied into every
    /// assembly that references them at compile time, so a changed number only takes effect in code
    /// rebuilt against this class. Before adding a code, search the whole class for the number,
    /// since blocks are out of order and some differently named constants already share a value.
    /// </summary>
    public class CommandCode {
        /// <summary>
        /// Account requests occupy 10000 to 10032 with gaps (10003, 10008 and 10009 are
        /// unassigned); ACCOUNT_CREATE_ROLE_REQ 10001 and ACCOUNT_QUICK_ENTER_REQ 10005 have no
        /// _RESP of the same number.
        /// </summary>
        public const int ACCOUNT_LOGIN_REQ = 10000;
        public const int ACCOUNT_CREATE_ROLE_REQ = 10001;
        public const int RANDOM_NAME_REQ = 10002;
        public const int ACCOUNT_ENTER_REQ = 10004;
        public const int ACCOUNT_QUICK_ENTER_REQ = 10005;
        public const int HEART_BEAT_REQ = 10006;
        public const int CHANGE_ROLE_REQ = 10007;
        public const int PING_REQ = 10010;
        public const int CENTER_ACCOUNT_LOGIN_REQ = 10011;
        public const int CENTER_ACCOUNT_REGISTER_REQ = 10012;
        /// <summary>
        /// Server list queries form their own run at 10030 to 10032, and each of the three has a
        /// same-numbered response below.
        /// </summary>
        public const int SERVER_LIST_REQ = 10030;
        public const int PAGE_SERVER_LIST_REQ = 10031;
        public const int AREA_SERVER_LIST_REQ = 10032;
        /// <summary>
        /// Responses reuse the request numbers, e.g. ACCOUNT_LOGIN_RESP and ACCOUNT_LOGIN_REQ are
        /// both 10000. C# rejects two case labels with the same constant value in one switch, so a
        /// dispatcher cannot list both names of a pair as separate cases.
        /// </summary>
        public const int ACCOUNT_LOGIN_RESP = 10000;
        public const int RANDOM_NAME_RESP = 10002;
        public const int ACCOUNT_ENTER_RESP = 10004;
        public const int HEART_BEAT_RESP = 10006;
        public const int CHANGE_ROLE_RESP = 10007;
        public const int PING_RESP = 10010;
        public const int CENTER_ACCOUNT_LOGIN_RESP = 10011;
        public const int CENTER_ACCOUNT_REGISTER_RESP = 10012;
        /// <summary>
        /// ACCOUNT_LOGOUT_RESP 10020 is the only account-range response with no request of the same
        /// value.
        /// </summary>
        public const int ACCOUNT_LOGOUT_RESP = 10020;
        public const int SERVER_LIST_RESP = 10030;
        public const int PAGE_SERVER_LIST_RESP = 10031;
        public const int AREA_SERVER_LIST_RESP = 10032;

        /// <summary>
        /// Cross-server fight codes sit at 11000 to 11009. Of these requests, only 11002 shares its
        /// number with a response (CROSS_FIGHT_REGISTER_RESP); enter, quit and mine-hand requests
        /// have none.
        /// </summary>
        public const int CROSS_FIGHT_REGISTER_REQ = 11002;
        public const int CROSS_FIGHT_ENTER_REQ = 11003;
        public const int CROSS_FIGHT_QUIT_REQ = 11004;
        public const int CROSS_FIGHT_MINE_HAND_REQ = 11008;
        /// <summary>
        /// Response-only cross fight codes are 11000, 11001, 11005, 11006, 11007 and 11009.
        /// </summary>
        public const int CROSS_FIGHT_STATE_RESP = 11000;
        public const int CORSS_FIGHT_REGISTER_CD_RESP = 11001;
        public const int CROSS_FIGHT_REGISTER_RESP = 11002;
        public const int CROSS_FIGHT_SCENE_STATE_RESP = 11005;
        public const int CROSS_FIGHT_SCENE_HONOR_RESP = 11006;
        public const int CROSS_FIGHT_MY_INFO_RESP = 11007;
        public const int CROSS_FIGHT_RESULT_RESP = 11009;
        /// <summary>
        /// Map requests span 12000 to 12904 and are not in numeric order (12303 is declared before
        /// 12105). Requests 12006, 12007, 12510, 12802 and 12904 have no _RESP of the same number.
        /// </summary>
        public const int MAP_VIEW_REQ = 12000;
        public const int MAP_ENTER_REQ = 12001;
        public const int MAP_PLAYER_MOVE_REQ = 12002;
        public const int GOLDEN_MINE_ENTER_REQ = 12006;
        public const int PK_MAP_ENTER_REQ = 12007;
        /// <summary>
        /// MAP_PET_WALK_REQ shares 12303 with MAP_PET_WALK_RESP, next to the player and monster
        /// walk responses at 12301 and 12302.
        /// </summary>
        public const int MAP_PET_WALK_REQ = 12303;
        public const int MAP_PICKUP_GOODS_REQ = 12105;
        /// <summary>
        /// MAP_NPC_TRANSFER_REQ is 12501, the same value as MAP_NPC_SYN_RESP, so a 12501 reply
        /// matches this request by value although the names differ; no MAP_NPC_TRANSFER_RESP
        /// exists.
        /// </summary>
        public const int MAP_NPC_TRANSFER_REQ = 12501;
        public const int GOTO_ATTACK_ON_MON_REQ = 12510;
        public const int MAP_BOSS_COUNT_REQ = 12602;
        public const int OUTDOOR_MAP_BOSS_COUNT_REQ = 12607;
        public const int MAP_CONTEND_CHEST_REQ = 12701;
        public const int MAP_CONTEND_CHEST_CANCEL_REQ = 12702;
        public const int CHANGE_SCENE_REQ = 12802;
        public const int MAP_COLLECT_REQ = 12901;
        public const int MAP_COLLECT_CANCEL_REQ = 12902;
        public const int WORLD_BOSS_DAMA_REWARD_REQ = 12903;
        public const int WORLD_BOSS_DAMA_GET_REQ = 12904;
        /// <summary>
        /// Map responses are grouped by hundreds: 120xx scene state, 121xx object sync, 122xx buff
        /// removal, 123xx walking, 124xx skills and effects, 125xx NPC, pet, flag and chest sync,
        /// 126xx attributes and boss counts, 127xx contended chests, 128xx world boss, 129xx
        /// collecting.
        /// </summary>
        public const int MAP_VIEW_RESP = 12000;
        public const int MAP_ENTER_RESP = 12001;
        public const int MAP_PLAYER_MOVE_RESP = 12002;
        public const int MAP_PLAYER_CHANGE_SCENE_RESP = 12003;
        public const int MAP_OBJ_REGAIN_HP_RESP = 12004;
        public const int MAP_PLAYER_DIE_TIPS_RESP = 12005;
        public const int PK_SCENE_STAGE_RESP = 12008;
        public const int PK_SCENE_REWARD_RESP = 12009;
        public const int PK_SCENE_PLAYER_COUNT_RESP = 12010;
        public const int BOSS_HOME_STATE_RESP = 12011;
        public const int MAP_PLAYER_SYN_RESP = 12101;
        public const int MAP_MONSTER_SYN_RESP = 12102;
        public const int MAP_SURFACE_BUFFER_RESP = 12103;
        public const int MAP_GOOD_SYN_RESP = 12104;
        public const int MAP_PICKUP_GOODS_RESP = 12105;
        public const int MAP_OUTLOOK_CHANGE_RESP = 12106;
        public const int MAP_SURFACE_BUFF_MISS_RESP = 12203;
        public const int MAP_PLAYER_WALK_RESP = 12301;
        public const int MAP_MONSTER_WALK_RESP = 12302;
        public const int MAP_PET_WALK_RESP = 12303;
        public const int MAP_BROADCAST_HURT_VALUE_RESP = 12401;
        public const int MAP_BROADCAST_USE_SKILL_RESP = 12402;
        public const int MAP_SKILL_HURT_RESP = 12403;
        public const int MAP_REFRESH_OBJ_RESP = 12404;
        /// <summary>
        /// The number inside MAP_SKILL_EFFECT_n_RESP cannot be computed from the code: _12_ is
        /// 12406, _13_ 12407, _15_ 12408, _16_ 12409, _17_ 12410, then _3_ is 12412 and _19_ 12414,
        /// so look these up by name. 12405 is unassigned.
        /// </summary>
        public const int MAP_SKILL_EFFECT_12_RESP = 12406;
        public const int MAP_SKILL_EFFECT_13_RESP = 12407;
        public const int MAP_SKILL_EFFECT_15_RESP = 12408;
        public const int MAP_SKILL_EFFECT_16_RESP = 12409;
        public const int MAP_SKILL_EFFECT_17_RESP = 12410;
        public const int MAP_SKILL_TREAT_RESP = 12411;
        public const int MAP_SKILL_EFFECT_3_RESP = 12412;
        public const int MAP_SKILL_EFFECT_CONJURE_RESP = 12413;
        public const int MAP_SKILL_EFFECT_19_RESP = 12414;
        public const int MAP_OBJ_ADD_EFFECT_RESP = 12420;
        public const int MAP_OBJ_DEL_EFFECT_RESP = 12421;
        public const int MAP_NPC_UPDATE_RESP = 12500;
        public const int MAP_NPC_SYN_RESP = 12501;
        public const int MAP_PET_SYN_RESP = 12502;
        public const int MAP_FLAG_SYN_RESP = 12503;
        public const int MAP_FLAG_UPDATE_RESP = 12504;
        public const int MAP_CHEST_BOX_SYN_RESP = 12505;
        public const int MAP_PLAYER_STONE_CHANGE_RESP = 12506;
        public const int MAP_PLAYER_PK_HONOR_CHANGE_RESP = 12507;
        /// <summary>
        /// Object attribute changes come as two codes split by value type, 12600 for INT64 and
        /// 12601 for STRING; the player pair at 13017 and 13018 has the types the other way round.
        /// </summary>
        public const int MAP_OBJ_ATTR_CHANGE_INT64_RESP = 12600;
        public const int MAP_OBJ_ATTR_CHANGE_STRING_RESP = 12601;
        public const int MAP_BOSS_COUNT_RESP = 12602;
        public const int MAP_GET_HONOR_RESP = 12603;
        /// <summary>
        /// BOSS_MAP_STATE_RESP, CAMP_BOSS_STATE_RESP and GUILD_DUNGEON_STATE_RESP sit in the map
        /// range at 12604 to 12606, away from the camp (18000s) and guild (40000s) codes, so a
        /// search by prefix alone misses them.
        /// </summary>
        public const int BOSS_MAP_STATE_RESP = 12604;
        public const int CAMP_BOSS_STATE_RESP = 12605;
        public const int GUILD_DUNGEON_STATE_RESP = 12606;
        public const int OUTDOOR_MAP_BOSS_COUNT_RESP = 12607;
        public const int MAP_CONTEND_CHEST_INFO_RESP = 12700;
        public const int MAP_CONTEND_CHEST_RESP = 12701;
        public const int MAP_CONTEND_CHEST_CANCEL_RESP = 12702;
        public const int MAP_CONTEND_CHEST_MISS_RESP = 12703;
        public const int MAP_CONTEND_CHEST_GOODS_RESP = 12704;
        /// <summary>
        /// WORLD_BOSS_OPEN_STATE_RESP 12801 and CHANGE_SCENE_REQ 12802 each lack a partner of the
        /// same number in the other direction.
        /// </summary>
        public const int WORLD_BOSS_OPEN_STATE_RESP = 12801;
        public const int MAP_COLLECT_RESP = 12901;
        public const int MAP_COLLECT_CANCEL_RESP = 12902;
        /// <summary>
        /// Of the two world boss damage requests, 12903 has this reply and WORLD_BOSS_DAMA_GET_REQ
        /// 12904 has none.
        /// </summary>
        public const int WORLD_BOSS_DAMA_REWARD_RESP = 12903;

        /// <summary>
        /// Player requests fill 13001 to 13329 with gaps, and 13200, 13005 and 13006 are declared
        /// among the 131xx codes.
        /// </summary>
        public const int PLAYER_GET_PLAYER_INFO_REQ = 13001;
        public const int PLAYER_MESSAGE_REQ = 13002;
        public const int PLAYER_IMAGE_QUERY_REQ = 13003;
        public const int PLAYER_GET_OTHER_PLAYER_INFO_REQ = 13004;
        public const int PLAYER_MODE_LIST_REQ = 13011;
        public const int PLAYER_CHANGE_MODE_REQ = 13012;
        public const int PLAYER_GET_TEAM_REQ = 13020;
        public const int PLAYER_RANDOM_JOIN_REQ = 13023;
        public const int PLAYER_CREATE_TEAM_REQ = 13024;
        public const int PLAYER_INVITE_REQ = 13025;
        public const int PLAYER_RESPOND_INVITE_REQ = 13026;
        public const int PLAYER_PETITION_REQ = 13027;
        public const int PLAYER_RESPOND_PETITION_REQ = 13028;
        public const int PLAYER_APPOINT_TEAMER_REQ = 13029;
        public const int PLAYER_KICK_TEAM_REQ = 13030;
        public const int PLAYER_QUIT_TEAM_REQ = 13031;
        public const int NEARBY_PLAYER_TEAM_INFO_REQ = 13034;
        public const int PLAYER_SCENE_POSITION_REQ = 13035;
        /// <summary>
        /// PLAYER_RELIVE_REQ 13041 has no same-numbered reply; the relive responses are
        /// RELIVE_CD_RESP 13306 and RELIVE_COST_RESP 13328.
        /// </summary>
        public const int PLAYER_RELIVE_REQ = 13041;
        public const int PLAYER_UP_WAKAN_REQ = 13050;
        public const int PLAYER_UP_MERIDIANS_REQ = 13060;
        public const int PLAYER_SIGN_STATE_REQ= 13061;
        public const int PLAYER_SIGN_REQ = 13062;
        public const int PLAYER_SIGN_PAST_REQ = 13063;
        public const int PLAYER_SIGN_AWARD_REQ = 13064;
        public const int PLAYER_LUCKY_REQ = 13065;
        public const int PLAYER_LUCKY_EXCHANGE_REQ = 13066;
        public const int PLAYER_VIP_REWARD_REQ = 13070;
        public const int PLAYER_VIP_REWARD_LIST_REQ = 13071;
        public const int PLAYER_LUCKY_GET_REQ = 13073;
        /// <summary>
        /// PLAYER_NEW_RECORD_REQ is 13080 while the similarly named PLAYER_NEW_RECORD_DATA_RESP is
        /// 13081, so these two are not linked by value.
        /// </summary>
        public const int PLAYER_NEW_RECORD_REQ = 13080;
        public const int PLAYER_LIVENESS_DATA_REQ = 13083;
        public const int PLAYER_LIVENESS_REWARD_REQ = 13084;
        public const int PLAYER_CDKEY_REQ = 13085;
        public const int BUY_STA_REQ = 13086;
        /// <summary>
        /// These practice codes at 13087 to 13095 are distinct from PRACTICE_QUERY, PRACTICE_OPEN
        /// and PRACTICE_PRACTICE at 17000 to 17002; the shared prefix does not mean a shared range.
        /// 13092, 13093 and 13095 have no replies.
        /// </summary>
        public const int GET_PRACTICE_INFO_REQ = 13087;
        public const int GET_PRACTICE_PLAYER_DETAIL_REQ = 13088;
        public const int PRACTICE_FIGHT_LOC_REQ = 13090;
        public const int PRACTICE_STOP_REQ = 13091;
        public const int PRACTICE_INSTANT_CD_REQ = 13092;
        public const int PRACTICE_BUY_TIMES_REQ = 13093;
        public const int PRACTICE_ROB_LOC_REQ = 13094;
        public const int PRACTICE_PICK_ITEM_REQ = 13095;
        public const int PLAYER_DETAIL_POWER_REQ = 13096;
        public const int ONLINE_REWARD_INFO_REQ = 13100;
        public const int ONLINE_REWARD_GET_REQ = 13101;
        /// <summary>
        /// EAT_CHICKEN_REQ 13200 is declared between 13101 and 13102; EAT_CHICKEN_RESP is also
        /// 13200, and CHICKEN_INFO_RESP 13201 has no request.
        /// </summary>
        public const int EAT_CHICKEN_REQ = 13200;
        public const int WIFI_REWARD_INFO_REQ = 13102;
        public const int WIFI_REWARD_GET_REQ = 13103;
        /// <summary>
        /// Title requests 13104 and 13105 have no same-numbered replies; the title responses are
        /// TITLE_INFO_RESP 13106 and TITLE_PROCESS_RESP 13107.
        /// </summary>
        public const int ACQUIRE_TITLE_REQ = 13104;
        public const int EQUIP_TITLE_REQ = 13105;
        public const int PLAYER_LOGIN_REWARD_DATA_REQ = 13108;
        public const int PLAYER_LOGIN_REWARD_REQ = 13109;
        /// <summary>
        /// REQUEST_RECHARGE_ORDER_REQ is 13005 and matches RESPONSE_RECHARGE_ORDER_RESP by value,
        /// though it is declared far from the other 1300x codes.
        /// </summary>
        public const int REQUEST_RECHARGE_ORDER_REQ = 13005;
        public const int CLIENT_FPS_REQ = 13110;
        public const int PLAYER_WYBQ_REQ = 13006;
        /// <summary>
        /// In the 133xx run, 13301 and 13304 have no replies, and PLAYER_REWARD_FIND_BACK_REQ 13307
        /// is one below PLAYER_FIND_BACK_INFO_RESP 13308.
        /// </summary>
        public const int DAILY_MASK_REQ = 13300;
        public const int PLAYER_EQUIP_INSURE_REQ = 13301;
        public const int GET_PLAYER_EQUIP_INSURE_INFO_REQ = 13302;
        public const int GET_PLAYER_REPURCHASE_EQUIP_INFO_REQ = 13303;
        public const int REPURCHASE_EQUIP_REQ = 13304;
        public const int PLAYER_REWARD_FIND_BACK_REQ = 13307;
        /// <summary>
        /// The TEAM2 requests 13310 to 13322 are a team set separate from 13020 to 13031; 13315 to
        /// 13317 are unassigned, and PLAYER_GET_TEAM2_REQ shares 13310 with PLAYER_TEAM2_INFO_RESP.
        /// 13313 and 13314 have no replies.
        /// </summary>
        public const int PLAYER_GET_TEAM2_REQ = 13310;
        public const int PLAYER_TEAM2_JOIN_REQ = 13311;
        public const int PLAYER_CREATE_TEAM2_REQ = 13312;
        public const int PLAYER_TEAM2_RANDOM_JOIN_REQ = 13313;
        public const int PLAYER_TEAM2_INVITE_REQ = 13314;
        public const int PLAYER_KICK_TEAM2_REQ = 13318;
        public const int PLAYER_QUIT_TEAM2_REQ = 13319;
        public const int PLAYER_GET_TEAM2S_REQ = 13320;
        public const int PLAYER_TEAM2_READY_REQ = 13321;
        public const int PLAYER_TEAM2_START_REQ = 13322;
        public const int PLAYER_START_HANG_REQ = 13324;
        public const int PLAYER_HANG_TIME_REQ = 13325;
        public const int PLAYER_CHANGE_NAME_REQ = 13329;

        /// <summary>
        /// PLAYER_WYBQ_RESP 13006 opens the player responses out of numeric order and matches
        /// PLAYER_WYBQ_REQ by value.
        /// </summary>
        public const int PLAYER_WYBQ_RESP = 13006;
        /// <summary>
        /// PLAYER_RESPONSE_PLAYER_INFO_RESP matches PLAYER_GET_PLAYER_INFO_REQ only by sharing
        /// 13001; the names do not line up.
        /// </summary>
        public const int PLAYER_RESPONSE_PLAYER_INFO_RESP = 13001;
        public const int PLAYER_MESSAGE_RESP = 13002;
        public const int PLAYER_IMAGE_QUERY_RESP = 13003;
        public const int PLAYER_GET_OTHER_PLAYER_INFO_RESP = 13004;
        public const int RESPONSE_RECHARGE_ORDER_RESP = 13005;
        public const int PLAYER_MODE_LIST_RESP = 13011;
        public const int PLAYER_CHANGE_MODE_RESP = 13012;
        /// <summary>
        /// 13014 to 13018 have no requests: buff change and removal at 13014 and 13015, then
        /// attribute changes split by value type at 13017 (STRING) and 13018 (INT64). 13013 and
        /// 13016 are unassigned.
        /// </summary>
        public const int PLAYER_BUFF_CHANGE_RESP = 13014;
        public const int PLAYER_BUFF_DEL_RESP = 13015;       
        public const int PLAYER_CHANGE_ATTRIBUTE_FOR_STRING_RESP = 13017;
        public const int PLAYER_CHANGE_ATTRIBUTE_FOR_INT64_RESP = 13018;
        /// <summary>
        /// PLAYER_TEAM_INFO_RESP shares 13020 with PLAYER_GET_TEAM_REQ, and
        /// PLAYER_TEAM_MEMBERS_RESP 13021 has no request. Requests 13026 and 13028 have no replies,
        /// and responses 13032 and 13033 have no requests.
        /// </summary>
        public const int PLAYER_TEAM_INFO_RESP = 13020;
        public const int PLAYER_TEAM_MEMBERS_RESP = 13021;
        public const int PLAYER_RANDOM_JOIN_RESP = 13023;
        public const int PLAYER_CREATE_TEAM_RESP = 13024;
        public const int PLAYER_INVITE_RESP = 13025;
        public const int PLAYER_PETITION_RESP = 13027;
        public const int PLAYER_APPOINT_TEAMER_RESP = 13029;
        public const int PLAYER_KICK_TEAM_RESP = 13030;
        public const int PLAYER_QUIT_TEAM_RESP = 13031;
        public const int PLAYER_INVOTE_INFO_RESP = 13032;
        public const int PLAYER_PETITION_INFO_RESP = 13033;
        public const int NEARBY_PLAYER_TEAM_INFO_RESP = 13034;
        public const int PLAYER_SCENE_POSITION_RESP = 13035;
        public const int PLAYER_UP_WAKAN_RESP = 13050;
        public const int PLAYER_UP_MERIDIANS_RESP = 13060;
        public const int PLAYER_SIGN_STATE_RESP = 13061;
        public const int PLAYER_SIGN_RESP = 13062;
        public const int PLAYER_SIGN_PAST_RESP = 13063;
        public const int PLAYER_SIGN_AWARD_RESP = 13064;
        public const int PLAYER_LUCKY_RESP = 13065;
        public const int PLAYER_LUCKY_EXCHANGE_RESP = 13066;
        public const int PLAYER_LUCKY_POINTS_RESP = 13067;
        public const int PLAYER_LUCKY_LIST_RESP = 13068;
        public const int PLAYER_LUCKY_LIST_ADD_RESP = 13069;
        public const int PLAYER_VIP_REWARD_RESP = 13070;
        public const int PLAYER_VIP_REWARD_LIST_RESP = 13071;
        public const int PLAYER_LUCKY_ITEMS_RESP = 13072;
        public const int PLAYER_LUCKY_GET_RESP = 13073;
        public const int PLAYER_NEW_RECORD_DATA_RESP = 13081;
        public const int PLAYER_RECHARGE_RESP = 13082;
        public const int PLAYER_LIVENESS_DATA_RESP = 13083;
        public const int PLAYER_LIVENESS_REWARD_RESP = 13084;
        public const int BUY_STA_RESP = 13086;
        public const int GET_PRACTICE_INFO_RESP = 13087;
        public const int GET_PRACTICE_PLAYER_DETAIL_RESP = 13088;
        /// <summary>
        /// GET_MY_PRACTICE_INFO_RESP 13089 has no request of its own number.
        /// </summary>
        public const int GET_MY_PRACTICE_INFO_RESP = 13089;
        public const int PRACTICE_FIGHT_LOC_RESP = 13090;
        public const int PRACTICE_STOP_RESP = 13091;
        public const int PRACTICE_ROB_LOC_RESP = 13094;
        public const int PLAYER_DETAIL_POWER_RESP = 13096;
        public const int ONLINE_REWARD_INFO_RESP = 13100;
        public const int ONLINE_REWARD_GET_RESP = 13101;
        public const int EAT_CHICKEN_RESP = 13200;
        public const int CHICKEN_INFO_RESP = 13201;
        public const int WIFI_REWARD_INFO_RESP = 13102;
        public const int WIFI_REWARD_GET_RESP = 13103;
        public const int TITLE_INFO_RESP = 13106;
        public const int TITLE_PROCESS_RESP = 13107;
        public const int PLAYER_LOGIN_REWARD_DATA_RESP = 13108;
        public const int PLAYER_LOGIN_REWARD_RESP = 13109;
        public const int CLIENT_FPS_RESP = 13110;
        /// <summary>
        /// CARD_FREE_HORN_TIMES_RESP 13111, one above CLIENT_FPS_RESP, has no request.
        /// </summary>
        public const int CARD_FREE_HORN_TIMES_RESP = 13111;
        public const int DAILY_MASK_RESP = 13300;
        public const int GET_PLAYER_EQUIP_INSURE_INFO_RESP = 13302;
        public const int GET_PLAYER_REPURCHASE_EQUIP_INFO_RESP = 13303;
        /// <summary>
        /// PLAYER_MAX_POWER_RESP 13305 and RELIVE_CD_RESP 13306 have no requests and sit between
        /// the repurchase and find-back codes.
        /// </summary>
        public const int PLAYER_MAX_POWER_RESP = 13305;
        public const int RELIVE_CD_RESP = 13306;
        public const int PLAYER_FIND_BACK_INFO_RESP = 13308;
        public const int PLAYER_TEAM2_MEMBERS_RESP = 13309;
        public const int PLAYER_TEAM2_INFO_RESP = 13310;
        public const int PLAYER_TEAM2_JOIN_RESP = 13311;
        public const int PLAYER_CREATE_TEAM2_RESP = 13312;
        public const int PLAYER_KICK_TEAM2_RESP = 13318;
        public const int PLAYER_QUIT_TEAM2_RESP = 13319;
        public const int PLAYER_GET_TEAM2S_RESP = 13320;
        public const int PLAYER_TEAM2_READY_RESP = 13321;
        public const int PLAYER_TEAM2_START_RESP = 13322;
        public const int PLAYER_TEAM2_TIMES_RESP = 13323;
        public const int PLAYER_START_HANG_RESP = 13324;
        public const int PLAYER_HANG_TIME_RESP = 13325;
        /// <summary>
        /// GOLDEN_MINE_STATE_RESP 13326 and GOLDEN_MINE_TIMES_RESP 13327 are in the player range,
        /// while GOLDEN_MINE_ENTER_REQ is 12006 in the map range.
        /// </summary>
        public const int GOLDEN_MINE_STATE_RESP = 13326;
        public const int GOLDEN_MINE_TIMES_RESP = 13327;
        public const int RELIVE_COST_RESP = 13328;
        public const int PLAYER_CHANGE_NAME_RESP = 13329;

        /// <summary>
        /// Skill requests are 14000 to 14007; LOAD_UNLOAD_SKILL_REQ 14004, ONE_KEY_UPLV_SKILL_REQ
        /// 14006 and ACTIVE_SKILL_REQ 14007 have no matching responses.
        /// </summary>
        public const int GET_SKILL_LIST_REQ = 14000;
        public const int USE_SKILL_REQ = 14001;
        public const int UPLV_SKILL_REQ = 14003;
        public const int LOAD_UNLOAD_SKILL_REQ = 14004;
        public const int UPSTAGE_SKILL_REQ = 14005;
        public const int ONE_KEY_UPLV_SKILL_REQ = 14006;        
        public const int ACTIVE_SKILL_REQ = 14007;
        
        public const int GET_SKILL_LIST_RESP = 14000;
        public const int USE_SKILL_RESP = 14001;
        /// <summary>
        /// SKILL_REFRESH_RESP 14002 is the only skill response without a request of the same value.
        /// </summary>
        public const int SKILL_REFRESH_RESP = 14002;
        public const int UPLV_SKILL_RESP = 14003;
        public const int UPSTAGE_SKILL_RESP = 14005;

        /// <summary>
        /// Goods requests span 15142 to 15900 in mixed order, in runs: 151xx bag and store moves,
        /// 152xx cells, 155xx equipment and items, 156xx buying and selling, 157xx medals, 158xx
        /// decomposing and gems. GOODS_SORT_REQ 15532 has no reply.
        /// </summary>
        public const int GOODS_PLAYER_GOODS_REQ = 15510;
        public const int GOODS_OTHER_PLAYER_GOODS_REQ = 15511;
        public const int GOODS_BUY_CELL_REQ = 15200;
        public const int GOODS_SELL_GOODS_REQ = 15521;
        public const int GOODS_LOAD_EQUIP_REQ = 15530;
        public const int GOODS_UNLOAD_EQUIP_REQ = 15531;
        public const int GOODS_SORT_REQ = 15532;
        public const int GOODS_STONE_OPEN_CELL_REQ = 15142;
        public const int GOODS_MOVE_BAG_TO_STORE_REQ = 15151;
        public const int GOODS_MOVE_STORE_TO_BAG_REQ = 15152;
        public const int GOODS_USE_GOODS_REQ = 15550;
        public const int GOODS_DESTORY_GOODS_REQ = 15551;        
        public const int GOODS_STRENGTHEN_EQUIP_REQ = 15554;
        public const int GOODS_BUY_STRENGTHEN_NUM_REQ = 15555;        
        public const int GOODS_COMPOSE_GOODS_AUTO_REQ = 15557;
        public const int GOODS_COMPOSE_GOODS_REQ = 15558;
        public const int GOODS_EAT_STONE_REQ = 15559;
        public const int GOODS_STONE_LOCK_OPERATION_REQ = 15560;
        public const int GOODS_GET_GUILD_MEDAL_REQ = 15700;
        public const int GOODS_MEDAL_UPGRADE_REQ = 15701;
        public const int GOODS_ADD_TEST_REQ = 15900;
        public const int BUY_GOODS_REQ = 15600;
        public const int SALE_GOODS_REQ = 15601;
        public const int GOODS_DECOMPOSE_REQ = 15800;
        public const int GOODS_DECOMPOSE_SELECT_REQ = 15801;
        public const int GOODS_DECOMPOSE_GET_REQ = 15802;
        public const int GOODS_EVOLUTION_GOODS_REQ = 15804;
        public const int GOODS_GRADUALE_GOODS_REQ = 15805;
        /// <summary>
        /// MOSAIC_GEMSTONE_REQ 15808 and TEAR_DOWN_GEMSTONE_REQ 15809 have no same-numbered
        /// replies; GOODS_DECOMPOSE_LIST_UPDATE_RESP holds 15810, just below GEMSTONE_INFO at
        /// 15811.
        /// </summary>
        public const int MOSAIC_GEMSTONE_REQ = 15808;
        public const int TEAR_DOWN_GEMSTONE_REQ = 15809;
        public const int GEMSTONE_INFO_REQ = 15811;
        public const int GOODS_ACTIVITY_COMPOSE_GOODS_REQ = 15561;
        public const int GOD_ARMOR_REQ = 15562;
        public const int GOD_ARMOR_UP_LEVEL_REQ = 15563;
        public const int GOD_WEAPON_INFO_REQ = 15564;
        public const int GOD_WEAPON_ACT_REQ = 15565;
        public const int GOD_WEAPON_UP_REQ = 15566;
        /// <summary>
        /// GOD_WEAPON_PRAC_INFO_REQ is 15569 though declared before 15567 and 15568. Of the
        /// requests 15562 to 15569, only 15562, 15564 and 15569 have same-numbered responses.
        /// </summary>
        public const int GOD_WEAPON_PRAC_INFO_REQ = 15569;
        public const int GOD_WEAPON_PRAC_REQ = 15567;
        public const int GOD_WEAPON_SAVE_REQ = 15568;
        public const int EQUIP_STRENGTHEN_EXTEND_REQ = 15570;
        public const int EQUIP_REPLACE_REQ = 15573;
        public const int EQUIP_REPLACE_RENEW_REQ = 15574;
        public const int EQUIP_ATTR_EXTEND_REQ = 15575;

        /// <summary>
        /// Goods responses with no request of the same value are 15140, 15141, 15144, 15145, 15201,
        /// 15553, 15571, 15572, 15803, 15806, 15807 and 15810.
        /// </summary>
        public const int GOODS_PLAYER_GOODS_RESP = 15510;
        public const int GOODS_OTHER_PLAYER_GOODS_RESP = 15511;
        public const int GOODS_PLAYER_GOODS_UPDATE_RESP = 15140;
        public const int GOODS_PLAYER_EQUIP_UPDATE_RESP = 15141;
        public const int GOODS_STONE_OPEN_CELL_RESP = 15142;
        public const int GOODS_PLAYER_STORE_UPDATE_RESP = 15144;
        public const int GOODS_MOUNT_EQUIP_UPDATE_RESP = 15145;
        public const int GOODS_MOVE_BAG_TO_STORE_RESP = 15151;
        public const int GOODS_MOVE_STORE_TO_BAG_RESP = 15152;
        public const int GOODS_BUY_CELL_RESP = 15200;
        public const int GOODS_CELL_CAN_BUY_NOTICE_RESP = 15201;
        public const int GOODS_SELL_GOODS_RESP = 15521;
        public const int GOODS_LOAD_EQUIP_RESP = 15530;
        public const int GOODS_UNLOAD_EQUIP_RESP = 15531;
        public const int GOODS_USE_GOODS_RESP = 15550;
        public const int GOODS_DESTORY_GOODS_RESP = 15551;
        public const int GOODS_USE_LUCKY_OIL_RESP = 15553;
        public const int GOODS_STRENGTHEN_EQUIP_RESP = 15554;        
        public const int GOODS_BUY_STRENGTHEN_NUM_RESP = 15555;        
        public const int GOODS_COMPOSE_GOODS_AUTO_RESP = 15557;        
        public const int GOODS_COMPOSE_GOODS_RESP = 15558;
        /// <summary>
        /// GOODS_ACTIVITY_COMPOSE_GOODS_RESP 15561 is declared before GOODS_EAT_STONE_RESP 15559;
        /// declaration order of consts has no effect in C#.
        /// </summary>
        public const int GOODS_ACTIVITY_COMPOSE_GOODS_RESP = 15561;
        public const int GOODS_EAT_STONE_RESP = 15559;
        public const int GOODS_ADD_TEST_RESP = 15900;
        public const int BUY_GOODS_RESP = 15600;
        public const int SALE_GOODS_RESP = 15601;
        public const int GOODS_STONE_LOCK_OPERATION_RESP = 15560;
        public const int GOODS_GET_GUILD_MEDAL_RESP = 15700;
        public const int GOODS_MEDAL_UPGRADE_RESP = 15701;
        public const int GOODS_DECOMPOSE_RESP = 15800;
        public const int GOODS_DECOMPOSE_SELECT_RESP = 15801;
        public const int GOODS_DECOMPOSE_LIST_UPDATE_RESP = 15810;
        public const int GOODS_DECOMPOSE_GET_RESP = 15802;
        public const int GOODS_PLAYER_STONE_UPDATE_RESP = 15803;
        public const int GOODS_EVOLUTION_GOODS_RESP = 15804;
        public const int GOODS_GRADUALE_GOODS_RESP = 15805;
        public const int GOODS_IN_CD_RESP = 15806;
        public const int GOODS_USE_CD_UPDATE_RESP = 15807;
        public const int GEMSTONE_INFO_RESP = 15811;
        public const int GOD_ARMOR_RESP = 15562;
        public const int GOD_WEAPON_INFO_RESP = 15564;
        public const int GOD_WEAPON_PRAC_INFO_RESP = 15569;
        public const int EQUIP_STRENGTHEN_EXTEND_RESP = 15570;
        public const int GOODS_PACKAGE_GIFT_RESP = 15571;
        public const int PLAYER_RESOLVE_EXP_RESP = 15572;
        public const int EQUIP_REPLACE_RESP = 15573;
        public const int EQUIP_ATTR_EXTEND_RESP = 15575;
        public const int EQUIP_REPLACE_RENEW_RESP = 15574;


        /// <summary>
        /// Chat codes at 61000 to 61014 are above every other range here, yet are declared between
        /// the goods and mount blocks.
        /// </summary>
        public const int CHAT_REQ = 61001;
        /// <summary>
        /// GM_CMD_REQ shares 61002 with TIPS_RESP, so 61002 names a GM command in one direction and
        /// a tip in the other.
        /// </summary>
        public const int GM_CMD_REQ = 61002;
        public const int CHAT_REQUEST_HISTORY_REQ = 61003;
        public const int CHAT_REQUEST_ITEM_REQ = 61004;
        public const int CHAT_REQUEST_SOUND_REQ = 61010;
        public const int LOG_REQ = 61011;
        public const int CHAT_BLOCK_REQ = 61012;
        public const int BLACK_LIST_REQ = 61013;
        public const int CHAT_BLOCK_CANCEL_REQ = 61014;
        public const int BLACK_LIST_RESP = 61013;
        /// <summary>
        /// COMMON_ERROR_RESP 61000 has no request. CHAT_BLOCK_REQ 61012 and CHAT_BLOCK_CANCEL_REQ
        /// 61014 have no responses, while the two black list constants share 61013.
        /// </summary>
        public const int COMMON_ERROR_RESP = 61000;
        public const int CHAT_RESP = 61001;
        public const int TIPS_RESP = 61002;
        public const int CHAT_REQUEST_SOUND_RESP = 61010;
        public const int CHAT_REQUEST_HISTORY_RESP = 61003;
        public const int CHAT_REQUEST_ITEM_RESP = 61004;
        public const int LOG_RESP = 61011;

        /// <summary>
        /// Mount requests use 26000 to 26019 with 26001 unassigned. This block also holds gemstone,
        /// kill-boss and wing activity codes (26015 to 26021), distinct from the goods gem codes at
        /// 1581x and the wing codes at 27000 and 28000.
        /// </summary>
        public const int QUERY_MOUNT_SKILL_REQ = 26005;
        public const int MOUNT_SKILL_PRACTICE_REQ = 26006;
        public const int MOUNT_GET_REQ = 26000;
        public const int MOUNT_UP_DOWN_WILLING_REQ = 26002;
        /// <summary>
        /// MOUNT_UP_DOWN_WILLING_REQ 26002 and MOUNT_UP_DOWN_REAL_REQ 26003 are two requests, but
        /// the one MOUNT_UP_DOWN_RESP has the value 26002; no response constant is 26003.
        /// </summary>
        public const int MOUNT_UP_DOWN_REAL_REQ = 26003;
        public const int MOUNT_PRACTICE_REQ = 26004;
        public const int MOUNT_PUT_ON_EQUIP_REQ = 26007;
        public const int MOUNT_TAKE_OFF_EQUIP_REQ = 26008;
        public const int QUERY_MOUNT_SOUL_REQ = 26009;
        public const int MOUNT_SOUL_PRACTICE_REQ = 26010;
        public const int QUERY_MOUNT_EQUIP_ATTRS_REQ = 26012;
        public const int MOUNT_ACTIVITY_REWARD_REQ = 26013;
        public const int GEMSTONE_ACTIVITY_INFO_REQ = 26015;
        public const int GEMSTONE_ACTIVITY_REWARD_REQ = 26016;
        public const int KILL_BOSS_ACTIVITY_REWARD_REQ = 26018;
        public const int WING_ACT_REWARD_REQ = 26019;

        /// <summary>
        /// Mount responses without requests are 26011, 26014, 26017, 26020 and 26021; requests
        /// 26003, 26007, 26008, 26013, 26016, 26018 and 26019 have no responses.
        /// </summary>
        public const int MOUNT_SKILL_PRACTICE_RESP = 26006;
        public const int QUERY_MOUNT_SKILL_RESP = 26005;
        public const int MOUNT_GET_RESP = 26000;
        public const int MOUNT_UP_DOWN_RESP = 26002;
        public const int MOUNT_PRACTICE_RESP = 26004;
        public const int QUERY_MOUNT_SOUL_RESP = 26009;
        public const int MOUNT_SOUL_PRACTICE_RESP = 26010;
        public const int MOUNT_SOUL_UPDATE_RESP = 26011;
        public const int QUERY_MOUNT_EQUIP_ATTRS_RESP = 26012;
        public const int MOUNT_ACTIVITY_INFO_RESP = 26014;
        public const int GEMSTONE_ACTIVITY_INFO_RESP = 26015;
        public const int KILL_BOSS_ACTIVITY_INFO_RESP = 26017;
        public const int WING_ACT_INFO_RESP = 26020;
        public const int KILL_SPECIAL_BOSS_ACTIVITY_INFO_RESP = 26021;

        /// <summary>
        /// Panel codes are 31001 and 31002; only opening a panel has a reply.
        /// </summary>
        public const int PANEL_OPEN_REQ = 31001;
        public const int PANEL_BUTTON_PUSH_REQ = 31002;

        public const int PANEL_OPEN_RESP = 31001;

        /// <summary>
        /// Dungeon requests use 32001 to 32069. Some share a number with a differently named
        /// response, so a lookup by value links, for example, DUNGEON_CHONGLOU_RESET_REQ with
        /// DUNGEON_CHONGLOU_STATE_RESP at 32011. ENTER_NEXT_CHONGLOU_REQ 32003, 32012 and 32013
        /// have no replies.
        /// </summary>
        public const int DUNGEON_ENTER_REQ = 32001;
        public const int DUNGEON_LEAVE_REQ = 32002;
        public const int ENTER_NEXT_CHONGLOU_REQ = 32003;
        public const int DUNGEON_INFO_REQ = 32004;
        public const int DUNGEON_MAIN_LINE_AWARD_REQ = 32005;        
        public const int DUNGEON_CHONGLOU_RESET_REQ = 32011;
        public const int DUNGEON_CHONGLOU_ONE_KEY_FINISH_REQ = 32012;
        public const int DUNGEON_CHONGLOU_ONE_KEY_FINISH_FINISH_REQ = 32013;
        /// <summary>
        /// DUNGEON_MAIN_LINE_TRANSFER_REQ 32014 has the value of DUNGEON_BOSS_TIMES_RESP, and
        /// DUNGEON_MAIN_LINE_TRANSFER_BOSS_REQ 32020 that of OUTDOOR_LINE_INFO_RESP.
        /// </summary>
        public const int DUNGEON_MAIN_LINE_TRANSFER_REQ = 32014;        
        public const int DUNGEON_MAIN_LINE_ONE_KEY_REQ = 32015;
        public const int DUNGEON_CHONGLOU_BUFF_REQ = 32016;
        public const int DUNGEON_CHONGLOU_VIP_ADD_RESET_TIMES_REQ = 32017;
        public const int DUNGEON_FIRST_PASS_AWARD_REQ = 32019;
        public const int DUNGEON_MAIN_LINE_TRANSFER_BOSS_REQ = 32020;
        /// <summary>
        /// QUIT_BOSS_MAP_REQ 32021, DUNGEON_GUILD_SINGLE_REWARD_REQ 32024 and
        /// DUNGEON_MAIN_LINE_RESET_REQ 32025 have no same-numbered replies.
        /// </summary>
        public const int QUIT_BOSS_MAP_REQ = 32021;
        public const int DUNGEON_GUILD_SINGLE_REWARD_REQ = 32024;
        public const int DUNGEON_MAIN_LINE_RESET_REQ = 32025;

        /// <summary>
        /// Adventure codes occupy 32050 to 32059 inside the dungeon range; ENTER_ADVENTURE_REQ
        /// 32053 and DUNGEON_ADVENTURE_RESPONSE_REQ 32059 have no replies.
        /// </summary>
        public const int ADVENTURE_QUERY_ALL_REQ = 32050;
        public const int ENTER_ADVENTURE_REQ = 32053;
        public const int ADVENTURE_BUY_ENERGY_REQ = 32054;
        public const int DUNGEON_ADVENTURE_INVITE_REQ = 32058;
        public const int DUNGEON_ADVENTURE_RESPONSE_REQ = 32059;

        /// <summary>
        /// Of these requests, 32063 and 32067 have responses of the same number and
        /// NEXT_WAVE_MON_REQ 32069 does not.
        /// </summary>
        public const int DUNGEON_TEAM_BOSS_REWARD_REQ = 32063;
        public const int DUNGEON_PICKED_REQ = 32067;
        public const int NEXT_WAVE_MON_REQ = 32069;

        /// <summary>
        /// Responses 32006 to 32010, 32018, 32022 and 32023 have no request of their own number.
        /// </summary>
        public const int DUNGEON_ENTER_RESP = 32001;
        public const int DUNGEON_LEAVE_RESP = 32002;
        public const int DUNGEON_INFO_RESP = 32004;
        public const int DUNGEON_MAIN_LINE_AWARD_RESP = 32005;
        public const int DUNGEON_CHONGLOU_INFO_RESP = 32006;
        public const int DUNGEON_MAIN_LINE_INFO_RESP = 32007;
        public const int DUNGEON_ACCMPLISHED_RESP = 32008;
        public const int DUNGEON_PROGRESS_RESP = 32009;
        public const int DUNGEON_CHONGLOU_NODE_ACOMPLISHED_RESP = 32010;
        public const int DUNGEON_CHONGLOU_STATE_RESP = 32011;
        public const int DUNGEON_BOSS_TIMES_RESP = 32014;
        public const int DUNGEON_MAIN_LINE_ONE_KEY_RESP = 32015;
        public const int DUNGEON_CHONGLOU_BUFF_RESP = 32016;
        public const int DUNGEON_CHONGLOU_VIP_ADD_RESET_TIMES_RESP = 32017;
        public const int DUNGEON_STATE_TIME_RESP = 32018;
        public const int DUNGEON_FIRST_PASS_AWARD_RESP = 32019;
        public const int OUTDOOR_LINE_INFO_RESP = 32020;
        public const int DUNGEON_GUILD_SINGLE_STATE_RESP = 32022;
        public const int DUNGEON_GUILD_SINGLE_UNREWARD_RESP = 32023;

        public const int ADVENTURE_QUERY_ALL_RESP = 32050;
        public const int ADVENTURE_ACTIVE_RESP = 32051;
        public const int ADVENTURE_BUY_ENERGY_RESP = 32054;
        public const int DUNGEON_EXTRA_DATA_RESP = 32055;
        public const int DUNGEON_ADVENTURE_INFO_RESP = 32057;
        public const int DUNGEON_ADVENTURE_INVITE_RESP = 32058;

        /// <summary>
        /// WORLD_BOSS_RANK_RESP 32056 is a world boss code inside the adventure run, apart from the
        /// world boss codes at 12801 to 12904.
        /// </summary>
        public const int WORLD_BOSS_RANK_RESP = 32056;
        public const int DUNGEON_TEAM_BOSS_STATE_RESP = 32060;
        public const int DUNGEON_TEAM_BOSS_KILL_RANK_RESP = 32061;
        public const int DUNGEON_TEAM_BOSS_OVER_RESP = 32062;
        public const int DUNGEON_TEAM_BOSS_REWARD_RESP = 32063;
        public const int DUNGEON_WAVE_INFO_RESP = 32064;
        public const int MAIN_LINE_FIRST_PASS_RESP = 32065;

        public const int DUNGEON_PICKED_RESP = 32067;
        public const int DUNGEON_REWARD_RESP = 32068;
        /// <summary>
        /// CHONGLOU_SKIP_LAYERS_RESP 32070 is the highest dungeon code and has no request.
        /// </summary>
        public const int CHONGLOU_SKIP_LAYERS_RESP = 32070;

        /// <summary>
        /// Guild codes span 40000 to 40060; the two requests at 40058 and 40059 are declared first,
        /// and GUILD_REWARD_REQ 40059 has no reply.
        /// </summary>
        public const int GUILD_DUNGEON_REQ = 40058;
        public const int GUILD_REWARD_REQ = 40059;
        
        /// <summary>
        /// Guild requests 40000 to 40021 each have a same-numbered response, while 40050, 40051 and
        /// 40057 do not.
        /// </summary>
        public const int GUILD_LIST_REQ = 40000;
        public const int MEMBER_LIST_REQ = 40001;
        public const int RELATIONSHIP_LIST_REQ = 40002;
        public const int GUILD_CREATE_REQ = 40003;
        public const int GUILD_QUIT_REQ = 40004;
        public const int DONATE_CURRENCY_REQ = 40005;
        public const int GUILD_MANAGE_REQ = 40006;
        public const int MEMBER_MANAGE_REQ = 40007;
        public const int RELATIONSHIP_MANAGE_REQ = 40008;
        public const int GUILD_INVOTE_REQ = 40009;
        public const int RESPONSE_PETITION_REQ = 40010;        
        public const int EVEN_LIST_REQ = 40011;
        public const int GUILD_DETAIL_INFO_REQ = 40012;
        public const int MEMBER_DETAIL_INFO_REQ = 40013;        
        public const int PETITION_PLAYER_REQ = 40014;
        public const int GUILD_INVOTE_LIST_FOR_MASTER_REQ = 40015;
        public const int GUILD_INVOTE_LIST_FOR_PLAYER_REQ = 40016;
        public const int GUILD_NOTICE_CHANGE_REQ = 40017;
        public const int RELATIONSHIP_INVOTE_LIST_REQ = 40018;
        public const int RELATIONSHIP_BEINVOTE_LIST_REQ = 40019;
        public const int GUILD_DONATE_DAY_LIST_REQ = 40021;
        public const int GUILD_GET_INFO_REQ = 40020;
        public const int GUILD_GET_RANK_INFO_REQ = 40030;
        public const int GUILD_MANOR_INFO_REQ = 40040;
        public const int GUILD_MANOR_APPLY_REQ = 40041;
        public const int GUILD_MANOR_AWARD_REQ = 40042;
        public const int GUILD_MANOR_BOSS_REQ = 40043;
        public const int ENTER_MANOR_REQ = 40046;
        public const int GUILD_SHOP_BUY_REQ = 40050;        
        public const int GUILD_DUNGEON_ENTER_REQ = 40051;        
        public const int GUILD_DUNGEON_GUILD_REWARD_REQ = 40055;
        public const int OPEN_CHECK_REQ = 40057;

        /// <summary>
        /// Guild responses without requests are 40044, 40045, 40047 to 40049, 40052 to 40054, 40056
        /// and 40060.
        /// </summary>
        public const int GUILD_DUNGEON_RESP = 40058;
        public const int GUILD_LIST_RESP = 40000;
        public const int MEMBER_LIST_RESP = 40001;
        public const int RELATIONSHIP_LIST_RESP = 40002;
        public const int GUILD_CREATE_RESP = 40003;
        public const int GUILD_QUIT_RESP = 40004;
        public const int DONATE_CURRENCY_RESP = 40005;
        public const int GUILD_MANAGE_RESP = 40006;
        public const int MEMBER_MANAGE_RESP = 40007;
        public const int RELATIONSHIP_MANAGE_RESP = 40008;
        public const int GUILD_INVOTE_RESP = 40009;
        public const int RESPONSE_PETITION_RESP = 40010;
        public const int PETITION_PLAYER_RESP = 40014;
        public const int EVEN_LIST_RESP = 40011;
        public const int GUILD_DETAIL_INFO_RESP = 40012;
        public const int MEMBER_DETAIL_INFO_RESP = 40013;
        public const int GUILD_INVOTE_LIST_FOR_MASTER_RESP = 40015;
        public const int GUILD_INVOTE_LIST_FOR_PLAYER_RESP = 40016;
        public const int GUILD_NOTICE_CHANGE_RESP = 40017;
        public const int RELATIONSHIP_INVOTE_LIST_RESP = 40018;
        public const int RELATIONSHIP_BEINVOTE_LIST_RESP = 40019;
        public const int GUILD_GET_INFO_RESP = 40020;
        public const int GUILD_DONATE_DAY_LIST_RESP = 40021;
        public const int GUILD_GET_RANK_INFO_RESP = 40030;
        public const int GUILD_MANOR_INFO_RESP = 40040;
        public const int GUILD_MANOR_APPLY_RESP = 40041;
        public const int GUILD_MANOR_AWARD_RESP = 40042;
        public const int GUILD_MANOR_BOSS_RESP = 40043;
        public const int GUILD_MANOR_AWARD_STATE_RESP = 40044;
        public const int GUILD_MANOR_STAGE_RESP = 40045;
        public const int ENTER_MANOR_RESP = 40046;
        public const int GUILD_WAR_RANK_RESP = 40047;
        public const int GUILD_BOSS_HP_RESP = 40048;
        public const int GUILD_WAR_FIGHT_INFO_RESP = 40049;
        public const int GUILD_DUNGEON_RANK_RESP = 40052;
        public const int GUILD_DUNGEON_REWARD_RESP = 40053;
        public const int GUILD_DUNGEON_GUILD_STATE_RESP = 40054;
        public const int GUILD_DUNGEON_GUILD_REWARD_RESP = 40055;
        public const int GUILD_MANOR_READY_RESP = 40056;
        public const int GUILD_DUNGEON_FINISH_TIME_RESP = 40060;
        
        /// <summary>
        /// Transaction requests are 41000 to 41004, 41010 and 41011; 41001 and 41010 have no
        /// replies, and TRANSACTION_CLEAN_REQUEST_REQ shares 41011 with TRANSACTION_FINISH_RESP.
        /// </summary>
        public const int TRANSACTION_REQUEST_REQ = 41000;
        public const int TRANSACTION_RESPONSE_REQ = 41001;
        public const int TRANSACTION_PUSH_GOODS_REQ = 41002;
        public const int TRANSACTION_SET_STATE_REQ = 41003;
        public const int TRANSACTION_CANCEL_REQ = 41004;
        public const int TRANSACTION_CANCEL_GOODS_REQ = 41010;
        public const int TRANSACTION_CLEAN_REQUEST_REQ = 41011;

        /// <summary>
        /// Auction requests use 41020 to 41028 apart from 41027, which belongs to
        /// AUCTION_INFO_CHANGED_RESP; GET_AUCTION_INFO_REQ 41028 has no response.
        /// </summary>
        public const int AUCTION_INFO_REQ = 41020;
        public const int AUCTION_PUT_ON_SHELVES_REQ = 41021;
        public const int AUCTION_BUY_REQ = 41022;
        public const int AUCTION_PUT_OFF_SHELVES_REQ = 41023;
        public const int AUCTION_SELF_INFO_REQ = 41024; 
        public const int AUCTION_MODIFY_REQ = 41025;
        public const int AUCTION_SELF_LOG_REQ = 41026;
        public const int GET_AUCTION_INFO_REQ = 41028; 

        /// <summary>
        /// TRANSACTION_LINK_RESP 41005 and TRANSACTION_REQUEST_INFO_RESP 41006 have no requests.
        /// </summary>
        public const int TRANSACTION_REQUEST_RESP = 41000;
        public const int TRANSACTION_REFRESH_GOODS_RESP = 41002;
        public const int TRANSACTION_REFRESH_STATE_RESP = 41003;
        public const int TRANSACTION_CANCEL_RESP = 41004;
        public const int TRANSACTION_LINK_RESP = 41005;
        public const int TRANSACTION_REQUEST_INFO_RESP = 41006;
        public const int TRANSACTION_FINISH_RESP = 41011;

        public const int AUCTION_INFO_RESP = 41020;
        public const int AUCTION_PUT_ON_SHELVES_RESP = 41021;
        public const int AUCTION_BUY_RESP = 41022;
        public const int AUCTION_PUT_OFF_SHELVES_RESP = 41023; 
        public const int AUCTION_SELF_INFO_RESP = 41024;
        public const int AUCTION_INFO_CHANGED_RESP = 41027;
        public const int AUCTION_MODIFY_RESP = 41025;
        public const int AUCTION_SELF_LOG_RESP = 41026;

        /// <summary>
        /// Task requests span 42000 to 42015 in mixed order; 42003, 42004, 42009 to 42013 and 42015
        /// have no replies.
        /// </summary>
        public const int TASK_LIST_REQ = 42000;
        public const int TASK_ACESS_REQ = 42001;
        public const int TASK_REWARD_REQ = 42002;
        public const int TASK_TALK_REQ = 42010;
        public const int TASK_VIP_FINISH_TASK_REQ = 42003;
        public const int TASK_GOON_TASK_REQ = 42004;
        public const int TASK_VIP_BUY_DAY_COUNT_REQ = 42005;
        public const int TASK_VIP_FINISH_ALL_TASK_REQ = 42006;
        public const int TASK_TARGET_TRANSFER_REQ = 42007;
        public const int DAILY_TASK_REFRESH_REQ = 42009;
        public const int DAILY_TASK_STAR_REFRESH_REQ = 42015;
        public const int DAILY_TASK_FINISH_REQ = 42011;
        public const int DAILY_TASK_ONE_KEY_REQ = 42012;
        public const int DAILY_TASK_REWARD_REQ = 42013;

        public const int TASK_LIST_RESP = 42000;
        public const int TASK_ACESS_RESP = 42001;
        public const int TASK_REWARD_RESP = 42002;
        public const int TASK_VIP_BUY_DAY_COUNT_RESP = 42005;
        public const int TASK_VIP_FINISH_ALL_TASK_RESP = 42006;
        public const int TASK_TARGET_TRANSFER_RESP = 42007;
        /// <summary>
        /// TASK_ONE_KEY_REWARD_RESP 42008 and DAILY_TASK_INFO_RESP 42014 have no requests.
        /// </summary>
        public const int TASK_ONE_KEY_REWARD_RESP = 42008;
        public const int DAILY_TASK_INFO_RESP = 42014;

        /// <summary>
        /// The first wing set, 27000 to 27002, pairs every request with a response of the same
        /// number.
        /// </summary>
        public const int WING_GET_REQ = 27000;
        public const int WING_PRACTICE_REQ = 27001;
        public const int WING_ACTIVE_REQ = 27002;        
        public const int WING_GET_RESP = 27000;
        public const int WING_PRACTICE_RESP = 27001;
        public const int WING_ACTIVE_RESP = 27002;        

        /// <summary>
        /// The _NEW wing set uses 28000 to 28006; WING_DRESS_NEW_REQ 28005 is its one request
        /// without a response.
        /// </summary>
        public const int WING_ACTIVE_NEW_REQ = 28000;
        public const int WING_QUERY_ALL_NEW_REQ = 28001;
        public const int WING_QUERY_BY_ID_NEW_REQ = 28002;
        public const int WING_UPGRADE_NEW_REQ = 28003;
        public const int WING_PREVIEW_NEW_REQ = 28004;
        public const int WING_DRESS_NEW_REQ = 28005;
        public const int WING_STAR_NEW_REQ = 28006;

        public const int WING_ACTIVE_NEW_RESP = 28000;
        public const int WING_QUERY_ALL_NEW_RESP = 28001;
        public const int WING_QUERY_BY_ID_NEW_RESP = 28002;
        public const int WING_UPGRADE_NEW_RESP = 28003;
        public const int WING_PREVIEW_NEW_RESP = 28004;
        public const int WING_STAR_NEW_RESP = 28006;

        /// <summary>
        /// Mail requests are 44000 to 44003 and 44005; BATCH_MAIL_GETATTACHMENT_REQ 44005 has no
        /// reply, and 44004 belongs to a response with no request.
        /// </summary>
        public const int MAIL_LIST_REQ = 44000;
        public const int MAIL_READ_REQ = 44001;
        public const int MAIL_DELETE_REQ = 44002;
        public const int MAIL_GETATTACHMENT_REQ = 44003;
        public const int BATCH_MAIL_GETATTACHMENT_REQ = 44005;

        public const int MAIL_LIST_RESP = 44000;
        public const int MAIL_READ_RESP = 44001;
        public const int MAIL_DELETE_RESP = 44002;
        public const int MAIL_GETATTACHMENT_RESP = 44003;
        public const int MAIL_INFROM_NEW_RESP =44004;

        /// <summary>
        /// Friend codes start at 16000; 16003 and 16005 to 16008 are response-only, 16009 is
        /// unassigned, and wishing, blessing and invite codes run from 16014 to 16023.
        /// </summary>
        public const int FRIEND_FIND_REQ = 16000;   
        public const int FRIEND_ADD_REQ = 16001;
        public const int FRIEND_SELECT_REQ = 16002;
        public const int FRIEND_DEL_REQ = 16004;
        public const int FRIEND_TRACKING_TIME_REQ = 16010;
        public const int FRIEND_USE_TRACKING_REQ = 16011;
        public const int FRIEND_SYNCHRONIZATION_REQ = 16012;
        public const int FRIEND_RECOMMEND_REQ = 16013;
        public const int WISHING_LIST_REQ = 16014;
        public const int BLESSING_REQ = 16015;
        public const int WISHING_REQ = 16016;
        public const int SEEKING_BLESSINGS_REQ = 16017;
        public const int WISHING_REWARD_REQ = 16018;
        public const int INVITE_REWARD_REQ = 16019;
        public const int INVITE_INFO_REQ = 16020;
        public const int INVITE_SUBMIT_REQ = 16021;
        public const int INVITE_LIST_REQ = 16022;
        /// <summary>
        /// Of the invite requests 16019 to 16023, only 16019, 16020 and 16022 have responses;
        /// 16012, 16016 and 16018 have none either.
        /// </summary>
        public const int GET_INVITE_REWARD_REQ = 16023;
        
        public const int FRIEND_FIND_RESP = 16000;   
        public const int FRIEND_ADD_RESP = 16001;
        public const int FRIEND_SELECT_RESP = 16002;
        public const int FRIEND_ADD_FOE_RESP = 16003;
        public const int FRIEND_DEL_RESP = 16004;
        public const int FRIEND_ADD_FRIEND_NOTICE_RESP = 16005;
        public const int FRIEND_LIST_UPDATE_RESP = 16006;
        public const int FRIEND_LOGIN_NOTICE_RESP = 16007;
        public const int FRIEND_LOGOUT_NOTICE_RESP = 16008;
        
        public const int FRIEND_TRACKING_TIME_RESP = 16010;
        public const int FRIEND_USE_TRACKING_RESP = 16011;
        public const int WISHING_LIST_RESP = 16014;
        public const int BLESSING_RESP = 16015;
        public const int FRIEND_RECOMMEND_RESP = 16013;
        public const int INVITE_REWARD_RESP = 16019;
        public const int INVITE_INFO_RESP = 16020;
        public const int INVITE_LIST_RESP = 16022;
        public const int SEEKING_BLESSINGS_RESP = 16017;

        /// <summary>
        /// Rank codes are 45000 to 45002; RANK_POWER_BY_PC_REQ 45002 has no response constant.
        /// </summary>
        public const int RANK_GUILD_LEVEL_REQ = 45000;
        public const int RANK_POWER_REQ = 45001;
        public const int RANK_POWER_BY_PC_REQ = 45002;
        
        public const int RANK_GUILD_LEVEL_RESP = 45000;
        public const int RANK_POWER_RESP = 45001;

        /// <summary>
        /// Mall codes span 46000 to 46026; 46022, 46025 and 46026 have no replies, and 46002,
        /// 46004, 46005 and 46024 are response-only.
        /// </summary>
        public const int MALL_SHOPLIST_REQ = 46000;
        public const int MALL_BUYSHOP_REQ = 46001;
        public const int GET_GIFT_REQ = 46003;
        public const int LEVEL_SALE_LIST_REQ = 46010;
        public const int LEVEL_SALE_BUY_REQ = 46011;
        public const int QUICK_BUY_REQ = 46020;
        public const int PROBABILITY_SHOP_INFO_REQ = 46021;
        public const int PROBABILITY_SHOP_REFRESH_REQ = 46022;
        public const int PROBABILITY_SHOP_BUY_REQ = 46023;
        public const int BUY_SHOP_GOODS_REQ = 46025;
        public const int REFRESH_SHOP_REQ = 46026;

        public const int MALL_SHOPLIST_RESP = 46000;
        public const int MALL_BUYSHOP_RESP = 46001;
        public const int MALL_CHANGE_RESP = 46002;
        public const int GET_GIFT_RESP = 46003;
        public const int GIFT_LIST_RESP = 46004;
        public const int MALL_REFRESH_INFROM_RESP = 46005;
        public const int LEVEL_SALE_LIST_RESP = 46010;
        public const int LEVEL_SALE_BUY_RESP = 46011;
        public const int QUICK_BUY_RESP = 46020;
        public const int PROBABILITY_SHOP_INFO_RESP = 46021;
        public const int PROBABILITY_SHOP_BUY_RESP = 46023;
        public const int NEW_SHOP_INFO_RESP = 46024;

        /// <summary>
        /// These three practice codes pair one to one at 17000 to 17002.
        /// </summary>
        public const int PRACTICE_QUERY_REQ = 17000;
        public const int PRACTICE_OPEN_REQ = 17001;
        public const int PRACTICE_PRACTICE_REQ = 17002;

        public const int PRACTICE_QUERY_RESP = 17000;
        public const int PRACTICE_OPEN_RESP = 17001;
        public const int PRACTICE_PRACTICE_RESP = 17002;

        /// <summary>
        /// Camp battle requests are 18000 to 18015; 18002 and 18015 have no replies, and responses
        /// 18004, 18007 and 18010 to 18013 have no requests.
        /// </summary>
        public const int CAMP_BATTLE_INVOTE_FIGHT_REQ = 18000;        
        public const int CAMP_BATTLE_STRIVER_FLAG_REQ = 18001;
        public const int CAMP_BATTLE_JOIN_REQ = 18002;
        public const int CAMP_BATTLE_FLAG_STATUS_REQ = 18003;
        public const int CAMP_BATTLE_STATUS_REQ = 18005;
        public const int CAMP_BATTLE_TIME_REQ = 18006;
        public const int CAMP_BATTLE_KILL_RANK_REQ = 18008;
        public const int CAMP_BATTLE_LORDS_REQ = 18009;
        public const int CAMP_BATTLE_REWARD_REQ = 18015;

        public const int CAMP_BATTLE_INVOTE_FIGHT_RESP = 18000;
        public const int CAMP_BATTLE_STRIVER_FLAG_RESP = 18001;
        public const int CAMP_BATTLE_FLAG_STATUS_RESP = 18003;
        public const int CAMP_BATTLE_NOTICE_CAMP_STATUS_RESP = 18004;
        public const int CAMP_BATTLE_STATUS_RESP = 18005;
        public const int CAMP_BATTLE_TIME_RESP = 18006;
        public const int CAMP_BATTLE_ENTER_INFO_RESP = 18007;
        public const int CAMP_BATTLE_KILL_RANK_RESP = 18008;
        public const int CAMP_BATTLE_LORDS_RESP = 18009;
        public const int CAMP_BATTLE_GUILD_RANK_RESP = 18010;
        public const int CAMP_BATTLE_BOSS_HP_RESP = 18011;
        public const int CAMP_BATTLE_MASTER_RESP = 18012;
        public const int CAMP_STAGE_RESP = 18013;

        /// <summary>
        /// Image fight uses 19000 and clash 19100 to 19106; 19105 and 19106 have no replies, and
        /// CLASH_NEW_INFO_RESP 19101 has no request.
        /// </summary>
        public const int IMAGE_FIGHT_INIT_REQ = 19000;
        public const int CLASH_INFO_REQ = 19100;
        public const int CLASH_GET_REWARD_REQ = 19102;
        public const int CLASH_BUY_COUNT_REQ = 19103;
        public const int CLASH_MAX_RANK_REWARD_REQ = 19104;
        public const int CLASH_SHOP_BUY_REQ = 19105;        
        public const int RANDOM_FIGHT_LIST_REQ = 19106;

        public const int IMAGE_FIGHT_INIT_RESP = 19000;
        public const int CLASH_INFO_RESP = 19100;
        public const int CLASH_NEW_INFO_RESP = 19101;
        public const int CLASH_GET_REWARD_RESP = 19102;
        public const int CLASH_BUY_COUNT_RESP = 19103;
        public const int CLASH_MAX_RANK_REWARD_RESP = 19104;


        /// <summary>
        /// Activity codes span 20000 to 20055, with WEEK_CHARGE_RANK_REQ 20032 declared first.
        /// </summary>
        public const int WEEK_CHARGE_RANK_REQ = 20032;
        public const int ACTIVE_OPEN_SERVER_DATA_GET_REQ = 20000;
        public const int ACTIVE_OPEN_SERVER_CFG_GET_REQ = 20002;
        public const int ACTIVE_GET_RANK_DATA_REQ = 20003;
        /// <summary>
        /// GET_ACTIVITY_INFO_REQ 20004 and GET_ACTIVITYS_INFO_REQ 20005 differ by one letter; only
        /// 20005 has a response constant.
        /// </summary>
        public const int GET_ACTIVITY_INFO_REQ = 20004;
        public const int GET_ACTIVITYS_INFO_REQ = 20005;
        public const int EXCHANGE_ACTIVITY_REWARD_REQ = 20006;
        public const int GET_ACCUMULATION_RECHARGE_REQ = 20007;
        public const int GET_OPEN_ACTIVITY_REQ = 20011;
        public const int GET_CARD_REWARD_REQ = 20012;
        public const int GET_GROW_GIFT_REQ = 20015;
        public const int EXCHANGE_ACCUMULATION_REWARD_REQ = 20017;
        public const int WHEEL_START_REQ = 20018;
        public const int GET_WHEEL_INFO_REQ = 20019;
        public const int REFRESH_WHEEL_REQ = 20020;
        public const int EXCHANGE_WHEEL_REQ = 20021;
        public const int ACTIVITY_ONLINE_TIME_QUERY_REQ = 20022;
        public const int ACTIVITY_ONLINE_TIME_REWARD_REQ = 20023;
        public const int ACUMULATIVE_CONSUME_REWARD_REQ = 20026;
        public const int SINGLE_CHARGE_ACTIVITY_REWARD_REQ = 20027;
        public const int DAY_CHARGE_ACTIVITY_REWARD_REQ = 20028;
        public const int TIME_ACTIVITY_INFO_REQ = 20033;
        public const int TIME_ACTIVITY_AWARD_REQ = 20034;
        public const int OPEN_SERVER_INVEST_REQ = 20035;
        public const int OPEN_SERVER_INVEST_REWARD_REQ = 20036;
        public const int TEAMWORK_ACT_REQ = 20041;
        public const int TEAMWORK_REWARD_REQ = 20042;
        public const int TIME_ACTIVITY_GUILD_RANK_INFO_REQ = 20043;
        public const int TIME_ACTIVITY_GUILD_POWER_RANK_INFO_REQ = 20045;
        /// <summary>
        /// RED_ENVELOPE_REQ 20047 has no same-numbered reply; the red envelope responses are 20048
        /// and 20049.
        /// </summary>
        public const int RED_ENVELOPE_REQ = 20047;
        public const int BREAK_EGG_REQ = 20051;
        public const int GET_RANK_INFO_REQ = 20052;
        /// <summary>
        /// PEOPLE_BUY_REQ 20053 and PEOPLE_EXCHANGE_REQ 20054 have no replies of their own value;
        /// PEOPLE_BUY_INFO_RESP is 20055.
        /// </summary>
        public const int PEOPLE_BUY_REQ = 20053;
        public const int PEOPLE_EXCHANGE_REQ = 20054;
        
        public const int WEEK_CHARGE_RANK_RESP = 20032;
        public const int ACTIVE_OPEN_SERVER_DATA_GET_RESP = 20000;
        /// <summary>
        /// Activity responses without requests include 20001, 20008, 20009, 20013, 20014, 20016,
        /// 20024, 20025, 20030, 20031, 20037 to 20040, 20046, 20048 to 20050 and 20055. The charge
        /// infos at 20030 and 20031 are apart from their reward requests at 20027 and 20028.
        /// </summary>
        public const int ACTIVE_OPEN_SERVER_DATA_UPDATE_RESP = 20001;
        public const int ACTIVE_OPEN_SERVER_CFG_GET_RESP = 20002;
        public const int ACTIVE_GET_RANK_DATA_RESP = 20003;
        public const int GET_ACTIVITYS_INFO_RESP = 20005;
        public const int GET_ACCUMULATION_RECHARGE_RESP = 20007;
        public const int GET_SURPLUS_NUM_RESP = 20008;
        public const int GET_CARD_INFO_RESP = 20009;
        public const int GET_OPEN_ACTIVITY_RESP = 20011;
        public const int GET_CONTINUE_RECHARGE_RESP = 20013;
        public const int GROW_GIFT_INFO_RESP = 20014;
        public const int ACCUMULATION_ACTIVITY_RESP = 20016;
        public const int WHEEL_START_RESP = 20018;
        public const int GET_WHEEL_INFO_RESP = 20019;
        public const int ACTIVITY_ONLINE_TIME_QUERY_RESP = 20022;
        public const int ACTIVITY_ONLINE_TIME_REWARD_RESP = 20023;
        public const int CUMULATIVE_RECHARGE_CONSUME_INFO_RESP = 20024;
        public const int CONTINUE_RECHARGE_INFO_RESP = 20025;
        public const int SINGLE_CHARGE_ACTIVITY_INFO_RESP = 20030;
        public const int DAY_CHARGE_ACTIVITY_INFO_RESP = 20031;
        public const int TIME_ACTIVITY_INFO_RESP = 20033;
        public const int TIME_ACTIVITY_AWARD_RESP = 20034;
        public const int OPEN_SERVER_INVEST_GLOBAL_STATE_RESP = 20037;
        public const int OPEN_SERVER_INVEST_STATE_RESP = 20038;
        public const int OPEN_SERVER_INVEST_RANK_RESP = 20039;
        public const int GUILD_PK_ACTIVITY_INFO_RESP = 20040;
        public const int TEAMWORK_ACT_RESP = 20041;
        public const int TIME_ACTIVITY_GUILD_RANK_INFO_RESP = 20043;
        public const int TIME_ACTIVITY_GUILD_POWER_RANK_INFO_RESP = 20045;
        public const int MERGE_EXP_STATE_RESP = 20046;
        public const int RED_ENVELOPE_INFO_RESP = 20048;
        public const int RED_ENVELOPE_RESULT_RESP = 20049;
        public const int BREAK_EGG_TIMES_RESP = 20050;
        public const int BREAK_EGG_RESP = 20051;
        public const int GET_RANK_INFO_RESP = 20052;
        public const int PEOPLE_BUY_INFO_RESP = 20055;
        
        /// <summary>
        /// Mysterious shop requests 22000 to 22003 each have a reply of the same value; 22004 and
        /// 22005 are response-only.
        /// </summary>
        public const int MYSTERIOUS_SHOP_INFO_REQ = 22000;
        public const int MYSTERIOUS_SHOP_LUCKY_REQ = 22001;
        public const int MYSTERIOUS_SHOP_REFRESH_REQ =22002;
        public const int MYSTERIOUS_SHOP_BUY_REQ = 22003;
        
        public const int MYSTERIOUS_SHOP_INFO_RESP = 22000;
        public const int MYSTERIOUS_SHOP_LUCKY_RESP = 22001;
        public const int MYSTERIOUS_SHOP_REFRESH_RESP = 22002;
        public const int MYSTERIOUS_SHOP_BUY_RESP = 22003;
        public const int MYSTERIOUS_LUCKY_CHANGE_RESP = 22004;
        public const int MYSTERIOUS_FREE_TIMES_RESP = 22005;
        /// <summary>
        /// Fashion codes start at 23001 and are declared inside the mysterious shop block; 23001
        /// and 23003 have no replies, while 23002 and 23004 do.
        /// </summary>
        public const int FASHION_ACTIVE_REQ = 23001;
        public const int FASHION_INFO_REQ = 23002;
        public const int DRESS_FASHION_REQ = 23003;
        public const int FASHION_HIDDEN_REQ = 23004;
        
        public const int FASHION_INFO_RESP = 23002;
        public const int FASHION_HIDDEN_RESP = 23004;
        
    }
}
