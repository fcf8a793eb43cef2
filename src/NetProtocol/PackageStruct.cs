namespace NetProtocol
{
    public class ChangeSceneReq {   //切换场景
        public int scene_id;   //场景id
    }
    public class GoldenMineEnterReq {   //挖矿大赛进图
    }
    public class GotoAttackOnMonReq {   //进入红名
    }
    public class MapBossCountReq {   //本场景boss个数
        public int scene_id;
    }
    public class MapCollectCancelReq {   //取消采集
        public long collect_id;   //采集物id
    }
    public class MapCollectReq {   //采集
        public long collect_id;   //采集物id
    }
    public class MapContendChestCancelReq {   //取消采集
        public long chest_id;   //采集物id
    }
    public class MapContendChestReq {   //采集
        public long chest_id;   //采集物id
    }
    /// <summary>
    /// The device model string is sent on every map-enter request.
    /// </summary>
    public class MapEnterReq {   //请求进入地图
        public string device;   //设备型号
    }
    public class MapNpcTransferReq {   //npc 点击对话
        public short transfer_id;   //NPC 模版 id
        /// <summary>
        /// transfer_type selects the action: 1 view map, 2 transfer, 3 boss info, 4 brave
        /// certificate, 5 star transfer; param's meaning depends on that type.
        /// </summary>
        public byte transfer_type;   //请求类型 1：查看地图信息 2：传入地图 3查看boss信息 4 勇者之证 5星级传送
        public int param;   //自定义
    }
    public class MapPetWalkReq {   //宠物行走
        public short dir;   //行进方向
        /// <summary>
        /// Movement mode uses the same codes as MapPlayerMoveReq: 0 walk, 1 run, 2 big jump.
        /// </summary>
        public byte mode;   //移动模式  0：表示走  1：表示跑 2：大跳
        public short pos_x;   //当前的坐标
        public short pos_y;
    }
    public class MapPickupGoodsReq {   //拾取物品
        public long[] auto_ids;   //ids
    }
    public class MapPlayerMoveReq {   //玩家行走
        /// <summary>
        /// Direction is a byte here while MapPetWalkReq uses a short, so the two requests do not
        /// share one field type.
        /// </summary>
        public byte direction;   //行进方向
        public short pos_x;   //当前位置
        public short pos_y;
        public byte mode;   //0：走 1：跑 2：大跳
    }
    public class MapViewReq {   //查看周围玩家的信息
    }
    public class OutdoorMapBossCountReq {   //本场景boss个数
    }
    public class PkMapEnterReq {   //请求进入竞技场地图
    }
    public class WorldBossDamRewardReq {   //个人伤害奖励
    }
    public class WorldBossDamaGetReq {   //全民伤害奖励
        public int cfg;   //标准伤害阶段
    }
    public class WorldBossDamaRewardReq {   //全民伤害奖励
    }
    public class BossHomeStateResp {   //boss之家状态
        public int time;   //剩余时间
        public BossHomeTimes[] times;
    }
    /// <summary>
    /// The class comment says 1 means open and 2 closed, but the field comment says 0 closed and 1
    /// open; check what the server actually sends before branching.
    /// </summary>
    public class BossMapStateResp {   //boss乱斗开启状态1开启（活动开启阶段）2关闭（活动未开启)
        public byte state;   //0关闭1开启
    }
    public class CampBossStateResp {   //阵营战boss状态
        public byte state;   //0关闭1开启
    }
    public class GuildDungeonStateResp {   //帮派副本状态
        public byte state;   //0关闭1开启
    }
    public class MapBossCountResp {   //boss个数
        public BossTypeNum[] boss;
    }
    public class MapBroadcastHurtValueResp {
        public long id;
        public int hurt_value;
        public int cur_hp;
        public int max_hp;
    }
    public class MapBroadcastUseSkillResp {   //系统技能广播
        public User12402 user;
        public TargetsList12402[] targets;
    }
    public class MapChestBoxSynResp {   //宝箱场景信息同步
        public ChestInfo[] chest_box_enter_infos;   //宝箱进入场景的信息
        public long[] del_chest_box_ids;   //删除宝箱的id
    }
    public class MapCollectCancelResp {   //取消采集
        public long collect_id;
        public byte reason;
    }
    public class MapCollectResp {   //开始采集
        public long collect_id;
        public int time;
    }
    public class MapContendChestCancelResp {   //取消采集
        public long chest_id;
        public byte reason;
    }
    /// <summary>
    /// Gnb entries carry currency amounts, and field b gives the currency kind.
    /// </summary>
    public class MapContendChestGoodsResp {   //采集成功后发
        public long chest_id;
        public Gnb[] gnb;
    }
    public class MapContendChestInfoResp {   //收到状态
        public byte status;   //地窖状态
        public int begin_time;   //开始时间
        public int end_time;   //结束时间
        public int parm1;   //参数1
        public int parm2;   //参数2
    }
    public class MapContendChestMissResp {   //为采集
        public long chest_id;
        public byte reason;
    }
    public class MapContendChestResp {   //开始采集
        public long chest_id;
        public int cd;   //采集时间
    }
    public class MapEnterResp {   //请求进入地图
        public long scene_id;   //场景id
        public short line;   //线路
        public short direction;   //方向
        public short pos_x;   //坐标
        public short pos_y;
    }
    public class MapFlagSynResp {
        public FlagInfo[] flag_enter_infos;
        public long[] del_flag_ids;
    }
    /// <summary>
    /// The field name is spelled falg_update_infos, and the JSON key has to match that spelling.
    /// </summary>
    public class MapFlagUpdateResp {
        public FlagInfo[] falg_update_infos;
    }
    public class MapGetHonorResp {
        public short x;   //地图形成坐标x
        public short y;   //地图形成坐标y
        public int honor;
    }
    public class MapGoodSynResp {   //物品场景同步
        /// <summary>
        /// The server sends at most 15 added and 15 removed goods per sync, so a larger area
        /// arrives over several messages.
        /// </summary>
        public ResourceGood[] add_goods;   //单次同步附近最大数不得超过15个
        public long[] del_good_ids;   //单次同步附近最大数不得超过15个
    }
    public class MapMonsterSynResp {   //即时同步
        /// <summary>
        /// The same cap of 15 per message applies to monsters entering and leaving view.
        /// </summary>
        public MonInfo[] mon_enter_info;   //单次同步附近最大数不得超过15个
        public long[] del_mon_ids;   //单次同步附近最大数不得超过15个
    }
    public class MapMonsterWalkResp {   //怪物行为走
        public long monster_id;   //怪物唯一ID
        public short mode;   //行走模式
        public short dir;   //方向
        public short pos_x;   //当前坐标
        public short pos_y;
    }
    public class MapNpcSynResp {   //npc视野同步
        public NpcInfo[] npc_enter_infos;   //npc进入场景的信息
        public long[] del_npc_ids;   //删除npc的id
    }
    public class MapNpcUpdateResp {   //npc改变信息
        public NpcInfo[] npcinfo;   //npc信息
    }
    public class MapObjAddEffectResp {   //新增效果广播
        public ObjEffectInfo effects;   //效果列表
    }
    /// <summary>
    /// change_attr_index picks which attribute change_value overwrites; a string-valued attribute
    /// arrives instead in MapObjAttrChangeStringResp.
    /// </summary>
    public class MapObjAttrChangeInt64Resp {   //修改属性广播
        public byte obj_type;   //obj 类型
        public long obj_id;   //obj id
        public short change_attr_index;   //属性宏
        public long change_value;   //修改的值
    }
    public class MapObjAttrChangeStringResp {   //对象修改字符串类型广播
        public byte obj_type;   //obj 类型
        public long obj_id;   //obj id
        public short change_attr_index;   //属性宏
        public string change_string;   //修改的字符串
    }
    public class MapObjDelEffectResp {   //移除效果广播
        public byte obj_type;   //obj 类型
        public long obj_id;   //obj_id
        public long[] effect_ids;   //死亡warring
    }
    public class MapObjRegainHpResp {   //对象回血操作
        public byte obj_type;   //对象类型
        public long obj_id;   //对象ID
        public int obj_cur_hp;   //对象当前血量
        public int obj_max_hp;   //对象最大血量
        public byte from_type;   //技能类型
        public long from_id;   //技能idwarring
        public enum FromType { TYPE_TASK = 1 }   //from_type
    }
    public class MapOutlookChangeResp {   //外观改变时的广播
        public long player_id;   //外观改变的玩家
        public OutlookPopertyList[] outlook_property;   //改变的外观
    }
    public class MapPetSynResp {   //即时同步
        public PetInfo[] pet_enter_infos;   //宠物进入场景的信息
        public long[] del_pet_ids;   //删除的宠物的ID
    }
    public class MapPetWalkResp {   //宠物行走
        public long pet_id;
        public short mode;   //行走模式
        public short dir;   //方向
        public short pos_x;   //当前位置
        public short pos_y;
    } 
    public class MapPickupGoodsResp {   //拾取物品
        /// <summary>
        /// A status of 0 means success; any other value is a failure code for the goods listed in
        /// goods_ids.
        /// </summary>
        public byte status;   //操作状态（0表示操作成功）
        public long[] goods_ids;   //操作的物品ids
    }
    public class MapPlayerChangeSceneResp {   //传送成功
        public long scene_id;   //场景id
        public short x;   //坐标
        public short y;
        public byte dir;   //方向
    }
    public class MapPlayerDieTipsResp {   //被玩家杀死提示
        public string killer_name;   //杀死自己的玩家名
    }
    public class MapPlayerMoveResp {   //玩家行走响应
        public byte direction;   //行进方向
        public short pos_x;   //当前位置
        public short pos_y;
        public byte mode;   //0：走 1：跑 2：大跳
    }
    public class MapPlayerPkHonorChangeResp {   //pk荣誉变化时的广播
        public long player_id;
        public short number;   //剩余数
    }
    public class MapPlayerStoneChangeResp {   //矿石变化时的广播
        public long player_id;
        public short number;   //剩余数
    }
    public class MapPlayerSynResp {   //玩家视野同步
        public PlayerInfo[] player_enter_infos;   //玩家进入场景的信息
        public long[] del_player_ids;   //删除玩家的id
    }
    public class MapPlayerWalkResp {   //玩家行走响应
        public long player_id;
        public byte mode;   //0：走 1：跑 2：大跳
        public byte dir;   //方向
        public short pos_x;   //当前位置
        public short pos_y;
    }
    /// <summary>
    /// status and behaviour apply only to monsters, so ignore them for players and NPCs.
    /// </summary>
    public class MapRefreshObjResp {   //刷新视野中的对象
        public byte obj_type;   //对象类型(1：玩家2：魔物3：NPC)
        public long obj_id;   //对象id
        public short pos_x;   //对象坐标
        public short pos_y;
        public int cur_hp;   //当前血量
        public int max_hp;   //最大血量 适用于玩家、魔物
        public byte status;   //对象状态 如：复活、死亡等适用于魔物
        public byte behaviour;   //行为模式 适用于魔物
        public enum Status { STATUS_ALIVE = 0, STATUS_DEAD = 1 }   //status
        public enum Behaviour { BEHAVIOUR_RELIVE = 1, BEHAVIOUR_REGAIN_LIFE = 2 }   //behaviour
    }
    /// <summary>
    /// Both the user and the target send their previous cell and their destination cell, so both
    /// positions can be moved.
    /// </summary>
    public class MapSkillEffect12Resp {   //碰撞系统技能广播
        public byte user_type;   //碰撞的技能使用者类型（1玩家2怪物）
        public long user_id;   //玩家Id/怪物Id
        public short user_src_x;   //使用者的前一格坐标
        public short user_src_y;
        public short user_desc_x;   //使用者的目标坐标
        public short user_desc_y;
        public byte obj_type;   //碰撞的技能目标类型（1玩家2怪物）
        public long obj_id;   //玩家Id/怪物Id
        public short obj_src_x;   //目标对象的前一格坐标
        public short obj_src_y;
        public short obj_desc_x;   //目标对象的目标坐标
        public short obj_desc_y;
    }
    public class MapSkillEffect13Resp {   //冰冻
        public byte obj_type;   //obj 类型
        public long obj_id;   //obj id
        public short src_x;   //对象前一个坐标
        public short src_y;
        public short desc_x;   //对象的目标坐标
        public short desc_y;
    }
    public class MapSkillEffect15Resp {   //刺客隐身
        public byte obj_type;   //obj 类型
        public long obj_id;   //obj id
        public int effect_id;   //隐身效果(用于区分隐身类型)
    }
    /// <summary>
    /// time is a long here, while MapSkillEffect17Resp's time is an int.
    /// </summary>
    public class MapSkillEffect16Resp {   //变羊
        public byte obj_type;   //obj 类型
        public long obj_id;   //obj id
        public long time;   //变身效果
    }
    public class MapSkillEffect17Resp {   //变身
        public byte obj_type;   //obj 类型
        public long obj_id;   //obj id
        /// <summary>
        /// A time of 0 means change back to human form rather than a transform that lasts zero
        /// time.
        /// </summary>
        public int time;   //变身时间（0表示变回人形态）
    }
    public class MapSkillEffect19Resp {   //战士击飞广播
        public byte user_type;   //使用者类型（1玩家2怪物）
        public long user_id;   //使用者id
        public ExcludeEffectObj[] exclude_effect_list;
    }
    /// <summary>
    /// The HP-named fields carry magic values in this message; MapSkillEffect3Resp carries mana.
    /// </summary>
    public class MapSkillEffect2Resp {   //技能魔值广播
        public byte use_type;   //1玩家2魔物3npc
        public long use_id;   //使用者ID
        public byte obj_type;   //1玩家2魔物3npc
        public long obj_id;   //添加魔血者id
        public long skill_id;   //技能id（0表示非技能魔值）
        public int cur_hp;   //当前魔值
        public int max_hp;   //最大魔值
        public int regain_hp;   //魔值变化量
    }
    public class MapSkillEffect3Resp {   //技能法力值广播
        public byte use_type;   //1玩家2魔物3npc
        public long use_id;   //使用者ID
        public byte obj_type;   //1玩家2魔物3npc
        public long obj_id;   //添加魔血者id
        public long skill_id;   //技能id（0表示非技能魔血）
        public int cur_mp;   //当前值
        public int max_mp;   //最大值
        public int regain_mp;   //变化量
    }
    public class MapSkillEffectConjureResp {   //不随对象消失的附属效果 如固定召唤物
        public byte obj_type;   //obj 类型
        public long obj_id;   //obj id
        public byte conjure_type;   //召唤物类型  1宠物  2怪物
        public long conjure_id;   //召唤物id
        public long conjure_config_id;   //召唤物配置id
    }
    public class MapSkillHurtResp {   //技能伤害信息包
        public HurtList12403[] hurt_list;
    }
    public class MapSkillTreatResp {   //治疗(13)
        public TreatList12411[] treat_list;
    }
    public class MapSurfaceBuffMissResp {   //范围buffer结束
        public short pos_x;   //补丁坐标x
        public short pos_y;   //补丁坐标y
        public EffectInfo[] effect_info;
    }
    public class MapSurfaceBufferResp {   //范围buffer
        public short pos_x;   //补丁坐标x
        public short pos_y;   //补丁坐标y
        public long index;   //buff id
        public long effectid;   //buffer 信息
    }
    public class MapViewResp {   //查看周围玩家的信息
        public PlayerInfo[] player_infos;
    }
    public class OutdoorMapBossCountResp {   //boss个数
        public SceneLineBossTypeNum[] boss;
    }
    public class PkScenePlayerCountResp {   //竞技场人数
        public short count;   //人数
    }
    public class PkSceneRewardResp {
        public long winner;   //获得者
    }
    public class PkSceneStageResp {   //竞技场阶段
        /// <summary>
        /// Stage 1 is listed both as queueing and as signing up, so the field comment alone does
        /// not settle what the values mean.
        /// </summary>
        public byte stage;   //场阶段 1排队 4开始 1报名中 2 战斗中
        public int time;   //开始时间
    }
    public class WorldBossDamRewardResp {
        public byte status;   //0t不可领取1可领取2已领取
        public int cfg_dam;   //标准伤害
        public int dam;   //实际伤害
    }
    public class WorldBossDamaRewardResp {
        public WbDmaType[] rewards;
    }
    public class WorldBossOpenStateResp {   //世界boss开启状态
        public byte state;   //0关闭1开启
    }
}
