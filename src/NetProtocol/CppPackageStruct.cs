namespace NetProtocol
{
    public class BossHomeTimes {
        public short id;
        public short times;
    }
    public class BossTypeNum {
        public int type;
        public short num;
    }
    public class ChestInfo {   //宝箱
        public long id;   //id
        public short x;   //地图坐标x
        public short y;   //地图坐标y
        public long cid;   //模版id
    }
    public class EffectInfo {   //效果信息
        public long effect_id;   //效果ID
        public long effect_cid;   //效果model的cid
    }
    public class EquipInfo {   //个人资料对比的时候发的
        public long id;   //装备ID
        public long goods_id;   //配置id
        public short cell;   //格子
    }
    public class ExcludeEffectObj {   //对象列表
        public long obj_id;   //人物ID或怪物ID
        public byte obj_type;   //1：表示玩家2：怪物
        public short obj_srcx;   //对象前一个坐标
        public short obj_srcy;
        public short obj_tarx;   //对象的目标坐标
        public short obj_tary;
    }
    public class FlagInfo {
        public long flag_id;
        public int flag_cfg_id;
        public short pos_x;
        public short pos_y;
    }
    /// <summary>
    /// The 12403 suffix ties this entry to MapSkillHurtResp.hurt_list; a negative hurt_value with
    /// type 2 means mana was restored.
    /// </summary>
    public class HurtList12403 {
        public byte attack_type;   //攻击者类型1玩家2魔物3NPC
        public long attack_id;   //攻击者ID
        public byte type;   //1血2蓝
        public long hurted_id;   //被攻击者id
        public byte hurted_type;   //被攻击者类型
        public long skill_id;   //技能ID
        public int hurt_value;   //伤害|回蓝（蓝为负数）
        /// <summary>
        /// Despite the name, the high bits of befor_hp carry the remaining value of an attached
        /// stat such as equipment durability, so split the bits before treating it as HP.
        /// </summary>
        public int befor_hp;   //高位表示附属属性的剩余值(装备耐久)
        public int max_hp;
    }
    public class IdsTime {
        public int time;
        public long[] ids;
    }
    public class MonInfo {
        public long id;   //id
        public long monster_id;   //怪物配置id
        public short speed;
        public short dir;
        public short pos_x;
        public short pos_y;
        public int cur_hp;   //当前生命
        public int max_hp;   //最大生命
        public EffectInfo[] effects;   //效果
    }
    public class MountList {   //坐骑列表
        public long mount_id;   //坐骑ID
        public long cfg_mount_id;   //对应基础坐骑列表中的idx 字段
        public byte status;   //坐骑状态  1使用中 2未启用
        public long fashion_id;   //时装ID
    }
    public class NpcExtra {
        public long guild_id;   //会长的工会id
        public string guild_name;
    }
    public class NpcInfo {
        public long npc_id;   //NPC id
        public int npc_doc_id;   //NPC 模版 id
        public short pos_x;
        public short pos_y;
        public string name;   //自定义的名称
        public NpcExtra[] extra;
    }
    public class ObjEffectInfo {
        public long obj_type;   //obj 类型
        public long obj_id;   //obj id
        public EffectInfo[] effect_infos;   //效果
    }
    public class OutlookPopertyList {   //外观属性
        public byte property_id;   //外观类型ID 如：时装-T_Fashion_Outlook（主角、伙伴）、外环-T_Huanzhuang_Outlook、神兵-T_Weapon_Outlook(主角伙伴)
        public long cfg_id;   //外观系统里的外观id 例如：翅膀系统的羽翼id 就是cfg_id
        public long fashion_id;   //外观唯一ID 例如：翅膀系统的一对翅膀 就是fashion_id
        /// <summary>
        /// Values that are not ints are converted to int by the server and decoded again on the
        /// client, so each outlook type needs its own decoding.
        /// </summary>
        public int[] extra_data;   //额外数据，每个数据暂时都是int型，如果有非int类型，先转化成int，客户端再解析
    }
    public class PetInfo {
        public long pet_id;   //宠物id
        public int pet_doc_id;   //模板id
        public short speed;
        public short dir;
        public short pos_x;
        public short pos_y;
        /// <summary>
        /// For pets, cur_hp and max_hp carry quality, with HP as the fallback meaning.
        /// </summary>
        public int cur_hp;   //当前品质(血量)
        public int max_hp;   //最大品质(血量)
        public long owner_id;   //主人id
        public string owner_name;   //玩家主人名字
        public EffectInfo[] effects;   //效果
    }
    public class PlayerInfo {   //玩家信息
        public long id;   //id
        public short pos_x;   //坐标
        public short pos_y;
        public short dir;
        public short level;
        public short sex;
        public short career;
        public short speed;   //移动速度
        public int team_id;   //组队 队伍id
        public int hp;   //血量
        public int hp_lim;
        public int mp;   //法力值
        public int mp_lim;
        public int pk_value;   //pk值
        public int camp;   //阵营
        public byte vip;   //vip等级
        public long guild_id;   //行会帮派id
        public byte kingdom;   //国家
        public int server_no;   //所属服务器id
        public short mine;   //挖矿大赛对应剩余矿石数
        public short pk_honor;   //pk大赛对应剩余荣誉
        public string guild_name;   //行会名称
        public string name;   //姓名
        public OutlookPopertyList[] outlook_property;   //外观属性列表
        public EffectInfo[] effects;   //效果
    }
    public class ResourceGood {
        public long id;   //id
        public long goods_id;   //配置id
        public short x;   //地图坐标x
        public short y;   //地图坐标y
        public int valid_time;   //有效时间
        public byte owner_type;   //保护类型
        public IdsTime[] owner_id;   //保护列表
    }
    public class SceneLineBossTypeNum {
        public int scene_id;
        public short line;
        public int time;   //世界boss剩余时间
        public int relive;   //复活时间
        public BossTypeNum[] boss;
    }
    /// <summary>
    /// The 12402 suffix ties this to MapBroadcastUseSkillResp.targets; target_type 4 (pet) exists
    /// here but not in the HurtList12403 attacker types.
    /// </summary>
    public class TargetsList12402 {
        public short pos_x;   //地图坐标x
        public short pos_y;   //地图坐标y
        public byte target_type;   //1人物 2魔物 3npc4宠物
        public long target_id;   //目标id
    }
    /// <summary>
    /// treat_value is signed: a positive value adds HP and a negative value removes it, and
    /// skill_id 0 means the change did not come from a skill.
    /// </summary>
    public class TreatList12411 {
        public byte use_type;   //1玩家2魔物3npc
        public long use_id;   //使用者ID
        public byte obj_type;   //1玩家2魔物3npc
        public long obj_id;   //添加魔血者id
        public long skill_id;   //技能id（0表示非技能魔血）
        public int cur_hp;   //当前血量
        public int max_hp;   //最大血量
        public byte treat_type;   //治疗类型
        public int treat_value;   //治疗值（正表示加血的值，负表示减血的值）
    }
    public class User12402 {
        public byte user_type;   //1玩家2魔物3NPC
        public long user_id;   //使用者ID
        public short pos_x;   //使用者坐标
        public short pos_y;
        public long skill_id;   //使用技能
        public byte obj_type;   //目标的对象类型1玩家2魔物3NPC4宠物
        public long obj_id;   //目标对象（唯一ID）
    }
    /// <summary>
    /// Same layout as WorldBossDamRewardResp; both read status 0, 1 and 2 the same way.
    /// </summary>
    public class WbDmaType {
        public byte status;   //0t不可领取1可领取2已领取
        public int cfg_dam;   //标准伤害
        public int dam;   //实际伤害
    }
}
