using NetProtocol;

public class PlayerProperty{
    /// <summary>
    /// Codes are explicit and skip 2, 59, 62, 64 and 66. 62 and 64 are used by
    /// StringPropertyUpdateType, so a new int code should avoid them to keep the two sets apart.
    /// </summary>
    public enum IntPropertyUpdateType
    {
        None = 0,
        /** 角色昵称 ***/
        nick_name = 1,
        /** 配偶ID,-1 -0 **/
        spouse_id = 3,
        /** 铜币 **/
        coin = 4,
        /** 元宝 **/
        gold = 5,
        /** 绑定铜币 **/
        bind_coin = 6,
        /** 绑定元宝 **/
        bind_gold = 7,
        /** 战勋 **/
        zhan_xun = 8,
        /** 玉羽功绩 **/
        yu_bo = 9,
        /** 玉羽天爵 **/
        integral = 10,
        /** 声望 **/
        honour  = 11,
        /** 宗师气值 **/
        lingqi  = 12,
        /** 当前经验值 **/
        exp     = 13,
        /** 最大经验值 **/
        max_exp = 14,
        /** 等级 **/
        lv      = 15,
        /** 当前体力 **/
        sta = 16,
        /** 体力上限 **/
        sta_lim = 17,
        /** 声誉点 **/
        pre = 18,
        /** 情谊 **/
        love = 19,
        /** 元神器阶级 **/
        module = 20,
        /** 当前PK值 **/
        pk_value = 21,
        /** 当前生命值 **/
        hp = 22,
        /** 生命上限 **/
        hp_lim = 23,
        /** 生命恢复速度 **/
        hp_speed = 24,
        /** 当前法力值 **/
        mp = 25,
        /** 法力上限 **/
        mp_lim = 26,
        /** 法力恢复速度 **/
        mp_speed = 27,
        /** 物理攻击上限 **/
        max_attack = 28,
        /** 物理攻击下限 **/
        min_attack = 29,
        /** 魔法攻击上限 **/
        max_magic_attack = 30,
        /** 魔法攻击下限 **/
        min_magic_attack = 31,
        /** 道术攻击上限 **/
        max_taoist_attack = 32,
        /** 道术攻击下限 **/
        min_taoist_attack = 33,
        /** 物理防御上限 **/
        max_def = 34,
        /** 物理防御下限 **/
        min_def = 35,
        /** 魔法防御上限 **/
        max_magic_def = 36,
        /** 魔法防御下限 **/
        min_magic_def = 37,
        /** 暴击比率 **/
        crit_ratio = 38,
        /** 了悟 **/
        crit_resist = 39,
        /** 命中值 **/
        hit = 40,
        /** 闪避值 **/
        dodge = 41,
        /** 攻击力参考 **/
        power = 42,
        /** 当前俗体状态 **/
        p_status = 43,
        /** 当前圣体状态 **/
        s_status = 44,
        /** 帮派ID **/
        guild_id = 45,
        /** 武器物理攻击下限 **/
        min_wuqi_attack = 46,
        /** 武器物理攻击上限 **/
        max_wuqi_attack = 47,
        /** 武器魔法攻击下限 **/
        min_wuqi_magic_attack = 48,
        /** 武器魔法攻击上限 **/
        max_wuqi_magic_attack = 49,
        /** 灵力值 **/
        wakan_value = 50,
        /** 灵力等级 **/
        wakan_level = 51,
        /** 养成经验 **/
        cultivation = 52,
        /** 经脉 **/
        meridians = 53,
        /** 幸运值 **/
        luckly_value = 54,
        /** 业力值 **/
        curse_value = 55,
        /** 队伍id */
        team_id = 56,
        /** 武器道术攻击下限 **/
        min_wuqi_taoist_attack = 57,
        /** 武器道术攻击上限 **/
        max_wuqi_taoist_attack = 58,
        
        /** vip等级 */
        vip = 60,
        /** vip经验 */
        vip_exp = 61,
        /// <summary>
        /// donate and honor have no notes. honor (65) is a different code from honour (11).
        /// </summary>
        donate = 63,

        honor = 65,
        
        // 武勋值
        clash_point = 67,
        dungeon_boss_point = 68,
        /*芳华值*/
        cross_fight_point=69,
        cross_fight_honor =70,
        /* 神铠值 */
        god_armor=71,
        /* 神兵值 */
        god_weapon=72,
        /* 神功值 */
        pk_honor=73,
        
        /// <summary>
        /// Takes 74, one past pk_honor. It works as an upper bound only while it stays the last
        /// member.
        /// </summary>
        _LastNotUse,
    }
    /// <summary>
    /// Code 1 means the nickname in both enums, so the code sets overlap there.
    /// </summary>
    public enum StringPropertyUpdateType
    {
        nickName = 1,
        jpush_tag = 64,
        guild_name = 62
    }
}
