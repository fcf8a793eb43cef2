namespace NetProtocol {
	public class CurTypeNum {//货币
		/// <summary>
		/// 货币类型
		/// </summary>
        public int type;
		/// <summary>
		/// 金额
		/// </summary>
        public int num;
	}
	/// <summary>
	/// 练功日志
	/// </summary>
	public class DungeonPracticeLog {
		/// <summary>
		/// 时间
		/// </summary>
        public int time;
		/// <summary>
		/// 日志类型
		/// </summary>
        public byte type;
		/// <summary>
		/// 玩家id
		/// </summary>
        public long id;
		/// <summary>
		/// 经验
		/// </summary>
        public int exp;
		/// <summary>
		/// 物品
		/// </summary>
        public int item;
		/// <summary>
		/// 玩家名
		/// </summary>
        public string name;
	}

	/// <summary>
	/// g is a long while n is an int; b gives the kind: 1 gold, 2 silver, 3 bound gold, 4 bound
	/// silver.
	/// </summary>
	public class Gnb {//金银币
		/// <summary>
		/// 绑定金额
		/// </summary>
        public long g;
		/// <summary>
		/// 金额
		/// </summary>
        public int n;
		/// <summary>
		/// 类别1金币2银行3绑定金币4绑定银币
		/// </summary>
        public byte b;
	}
	public class IdNameIndex {//转职
		/// <summary>
		/// 时间
		/// </summary>
        public int time;
		/// <summary>
		/// 玩家id
		/// </summary>
        public long id;
		/// <summary>
		/// 玩家索引
		/// </summary>
        public int index;
		/// <summary>
		/// 名称
		/// </summary>
        public string name;
	}
	/// <summary>
	/// 时间id
	/// </summary>
    public class IdReward {
		/// <summary>
		/// id
		/// </summary>
        public byte id;
		/// <summary>
		/// 次数
		/// </summary>
        public int times;
		/// <summary>
		/// 银币
		/// </summary>
        public int coin;
		/// <summary>
		/// 金币
		/// </summary>
        public int gold;
		/// <summary>
		/// 货币类型
		/// </summary>
        public CurTypeNum[] curs;//货币类型
		/// <summary>
		/// 物品
		/// </summary>
        public TypeNumIsBind[] goods;
	}
    /// <summary>
    /// A one-byte key limits this to 256 distinct keys, each paired with a 64-bit value.
    /// </summary>
    public class Key8Value64 {   //buffkey
        public byte key;   //key
        public long value;   //value
    }
    public class LuckyItemTypeNum {   //幸运奖物品信息
        public int type;   //类型
        public short num;   //数量
    }
    public class OnlineRewardInfo {   //在线奖励领取信息
        public int id;   //奖励ID
        /// <summary>
        /// Status 0 is not finished, 1 finished, 2 already claimed; only 1 can be claimed.
        /// </summary>
        public byte status;   //完成状态  0-未完成  1 -已完成 2已领取
        public int end_time;   //倒计时结束
    }
	/// <summary>
	/// 玩家全部信息
	/// </summary>
    public class PlayerAllInfo {
		#region 玩家位置信息
		/// <summary>
		/// 地图id
		/// </summary>
        public long scene_id;
		/// <summary>
		/// 线路
		/// </summary>
        public short line;
		/// <summary>
		/// 坐标x
		/// </summary>
        public short x;
		/// <summary>
		/// 坐标y
		/// </summary>
        public short y;
		/// <summary>
		/// ID
		/// </summary>
        public long id;
        /// <summary>
        /// 服务器leaf打平后的ID
        /// </summary>
        public int server_no;
		/// <summary>
		/// 性别
		/// </summary>
        public byte sex;
		/// <summary>
		/// 头像
		/// </summary>
        public int icon;
		/// <summary>
		/// 等级
		/// </summary>
        public short lv;
		/// <summary>
		/// 职业
		/// </summary>
        public short career;
		/// <summary>
		/// 经验
		/// </summary>
        public long exp;
		/// <summary>
		/// 最大经验
		/// </summary>
        public long max_exp;
		/// <summary>
		/// 声望
		/// </summary>
        public int pre;
		/// <summary>
		/// 友好度
		/// </summary>
        public int love;
		/// <summary>
		/// 捐献度
		/// </summary>
        public int donate;
		/// <summary>
		/// 金币
		/// </summary>
        public int bind_gold;
		/// <summary>
		/// 金币值
		/// </summary>
        public int gold;
		/// <summary>
		/// 银币绑定
		/// </summary>
        public int bind_coin;
		/// <summary>
		/// 银币
		/// </summary>
        public int coin;
		/// <summary>
		/// 元宝
		/// </summary>
        public int dnf;
		/// <summary>
		/// PK值
		/// </summary>
        public int pk_value;
		/// <summary>
		/// 工会Id
		/// </summary>
        public long guild_id;
		/// <summary>
		/// 阵营
		/// </summary>
        public long camp;
		/// <summary>
		/// 配偶
		/// </summary>
        public long spouse_id;
		/// <summary>
		/// 公会职位
		/// </summary>
        public byte guild_pos;
		/// <summary>
		/// PK状态不定义
		/// </summary>
        public int p_status;
		/// <summary>
		/// 死亡状态
		/// </summary>
        public int s_status;
		/// <summary>
		/// VIP
		/// </summary>
        public byte vip;
		/// <summary>
		/// VIP经验
		/// </summary>
        public int vip_exp;
        /// <summary>
        /// vip_value is the total VIP experience, separate from vip_exp.
        /// </summary>
        public int vip_value;//vip 总经验值
        /// <summary>
        /// 称号
        /// </summary>
		public int current_title;
        /// <summary>
        /// module is one byte, so the module-open information fits in eight bits.
        /// </summary>
        public byte module;//模块开启信息，暂时有：当前模块，选项1253123123
        /// <summary>
        /// HP恢复
        /// </summary>
		public int hp_speed;
		/// <summary>
		/// hp
		/// </summary>
        public int hp;
		/// <summary>
		/// HP 极限
		/// </summary>
        public int hp_lim;
		/// <summary>
		/// MP 恢复
		/// </summary>
        public int mp_speed;
		/// <summary>
		/// MP
		/// </summary>
        public int mp;
		/// <summary>
		/// 魔值极限
		/// </summary>
        public int mp_lim;
		/// <summary>
		/// 体力
		/// </summary>
        public int sta;
		/// <summary>
		/// 体力极限
		/// </summary>
        public int sta_lim;
		/// <summary>
		/// 最小攻击
		/// </summary>
        public int min_attack;
		/// <summary>
		/// 最大攻击
		/// </summary>
        public int max_attack;
		/// <summary>
		/// 最小魔功
		/// </summary>
        public int min_magic_attack;
		/// <summary>
		/// 最大魔功
		/// </summary>
        public int max_magic_attack;
		/// <summary>
		/// 最小道功
		/// </summary>
        public int min_taoist_attack;
		/// <summary>
		/// 最大道功
		/// </summary>
        public int max_taoist_attack;
		/// <summary>
		/// 最小武器攻击
		/// </summary>
        public int min_wuqi_attack;
		/// <summary>
		/// 最大武器攻击
		/// </summary>
        public int max_wuqi_attack;
		/// <summary>
		/// 最小武器魔功
		/// </summary>
        public int min_wuqi_magic_attack;
		/// <summary>
		/// 最大武器魔功
		/// </summary>
        public int max_wuqi_magic_attack;
		/// <summary>
		/// 最小武器道功
		/// </summary>
        public int min_wuqi_taoist_attack;
		/// <summary>
		/// 最大武器道功
		/// </summary>
        public int max_wuqi_taoist_attack;
		/// <summary>
		/// 最小防御
		/// </summary>
        public int min_def;
		/// <summary>
		/// 最大防御
		/// </summary>
        public int max_def;
		/// <summary>
		/// 最小魔防
		/// </summary>
        public int min_magic_def;
		/// <summary>
		/// 最大魔防
		/// </summary>
        public int max_magic_def;
		/// <summary>
		/// 攻击速度
		/// </summary>
        public int att_speed;
		/// <summary>
		/// 行走速度
		/// </summary>
        public int walk_speed;
		/// <summary>
		/// 跑速度
		/// </summary>
        public int run_speed;
		/// <summary>
		/// 准确
		/// </summary>
        public int hit;
		/// <summary>
		/// 闪避
		/// </summary>
        public int dodge;
		/// <summary>
		/// 暴击
		/// </summary>
        public int crit_ratio;
		/// <summary>
		/// 暴击抵抗
		/// </summary>
        public int crit_resist;
		/// <summary>
		/// 伙伴Id
		/// </summary>
        public long partner_id;
		/// <summary>
		/// 坐骑Id
		/// </summary>
        public long vehicle_id;
		/// <summary>
		/// 战力
		/// </summary>
        public int power;
        /// <summary>
        /// 经脉-注入的玄玆
        /// </summary>
        public int wakan_value;
        /// <summary>
        /// 经脉-经脉等级
        /// </summary>
        public short wakan_level;
        /// <summary>
        /// 经脉-修炼度
        /// </summary>
        public int cultivation;
        /// <summary>
        /// 经脉-经脉隐藏值
        /// </summary>
        public int meridians;
		/// <summary>
		/// 幸福值
		/// </summary>
        public int luckly_value;
		/// <summary>
		/// 成长诅咒值
		/// </summary>
        public int curse_value;
		/// <summary>
		/// 公共技能至少多少毫秒
		/// </summary>
        public long pub_skill_cd;
		/// <summary>
		/// 组队id
		/// </summary>
        public long team_id;
		/// <summary>
		/// 创建时间
		/// </summary>
        public long create_time;
		/// <summary>
		/// 军衔
		/// </summary>
        public int honor;
		/// <summary>
		/// 战斗积分
		/// </summary>
        public int clash_point;
		/// <summary>
		/// 副本积分
		/// </summary>
        public int dungeon_boss_point;
        /// <summary>
        /// 跨服积分
        /// </summary>
        public int cross_fight_point;
        /// <summary>
        /// 跨服荣誉
        /// </summary>
        public int cross_fight_honor;
        /// <summary>
        /// pk荣誉
        /// </summary>
        public int pk_honor;
        /// <summary>
        /// 诸神铠甲
        /// </summary>
        public int god_armor;
        /// <summary>
        /// 诸神神器
        /// </summary>
        public int god_weapon;
        /// <summary>
        /// 个推
        /// </summary>
        public string jpush_tag;
		/// <summary>
		/// 称号
		/// </summary>
        public short[] title_list;//已解锁的称号
		/// <summary>
		/// 昵称
		/// </summary>
        public string nick_name;
        /// <summary>
        /// 公会名称
        /// </summary>
		public string guild_name;
		/// <summary>
		/// 外观
		/// </summary>
        public OutlookPopertyList[] outlook_property;
		/// <summary>
		/// 效果
		/// </summary>
        public PlayerBuffInfo[] buff_infos;
		#endregion
	}

	/// <summary>
	/// time is the remaining buff duration, not an absolute expiry like deadTime in
	/// AddBuffSkillEffectResult.
	/// </summary>
	public class PlayerBuffInfo 
	{
		public long buffid;//buffID
		public long buffcid;//buff配置ID
		public long time;//buff剩余时间
		public Key8Value64[] key_value;//buff附加信息
	}
	/// <summary>
	/// 玩家修改信息
	/// </summary>
    public class PlayerChangeInt64 {
		/// <summary>
		/// index selects the player attribute that data replaces.
		/// </summary>
		public byte index;
		public long data;
	}
	public class PlayerChangeString {
		public byte index;
		public string data;
	}
    public class PlayerEquipInsureInfo {   //返回装备投保信息
        public byte type;   //1金刚石2钻石
        /// <summary>
        /// A times value of 0 means insurance can be bought; any other value counts insurance
        /// already bought.
        /// </summary>
        public int times;   //已经投保次数0为可投保
    }
    public class PlayerLivenessRewardInfo {   //玩家日常活动奖励信息
        public byte index;   //活动序号
        public byte status;   //奖励状态
        public short no;   //奖励item表ID
        public enum EStatus { EStatus_Can_Take = 1, EStatus_Done = 2 }   //status; 0 is not reached
    }
    public class PlayerLivenessTaskInfo {   //玩家日常活动任务信息
        public byte index;   //活动序号
        public int src;   //当前数值
        public int dest;   //最大数值
        public string name;   //任务描述
    }
    public class PlayerLoginRewardDataInfo {
        public short day;   //第几号数据
        public byte status;   //是否已领取1已领取
        public byte spree;   //是否是第3,5天1是
    }
    public class PlayerModes {
        public byte no;   //玩法模式类型	1:幸存者模式 2:竞技模式 3:王者模式
        public byte state;   //模式开启状态	0:未开启	1:已开启
    }
    public class PlayerMsg {   //系统消息结构体
        public long msg_id;   //消息id
        public int time;   //时间
        public string[] argv;   //更新参数，与配置表对应顺序{玩家名字，更新能力的id，数值}
    }
    public class PlayerNewRecord {   //新产生的记录
        public byte flag;   //玩家是否有新消息
        public string indexString;   //系统信息
    }
    public class PlayerRepurchaseEquipInfo {   //返回回购装备信息
        public int id;   //唯一ID
        public int goodsid;   //物品ID
        public byte lucky;   //幸运属性 1表示此装备有幸运属性
        /// <summary>
        /// The meaning of strength depends on the item kind: durability items and strengthen items
        /// are told apart by the high 16 bits, and consumables carry a count.
        /// </summary>
        public byte strength;   //强化属性 1表示此强化属性 //等级变成耐久度的,为原耐久，其余保持不变(param2==0? 右移16位区分耐久类和强化类) //道具变成数量，为原数量，其余保持不变
        public byte effective_days;   //有效期属性 此字段表示过期时间，1表示过期
        public GoodsInfoList info;   //同gooslist 里面内容
    }
    public class PlayerScenePositionInfo {   //玩家所属场景位置信息
        /// <summary>
        /// x and y are bytes here, so 0 to 255, unlike the short coordinates used elsewhere.
        /// </summary>
        public byte x;   //横坐标
        public byte y;   //纵坐标
        public string scene_line;   //所在地图线路名字
    }
    public class PlayerTeam2MemberInfo {   //队伍成员信息
        public long id;   //成员ID
        public byte position;   //队伍内成员做为区分 (队长与队员)
        public byte sex;   //性别
        public short career;   //职业
        public short level;   //等级
        public int combat;   //战力
        public byte state;   //玩家状态(en_Player_Team2_Status)
        public int time;   //玩家入队时间
        public string name;   //成员名字
    }
    public class PlayerTeamMemberInfo {   //队伍成员信息
        public long id;   //成员ID
        public byte position;   //队伍内成员做为区分 (队长与队员)
        public byte sex;   //性别
        public short career;   //职业
        public short level;   //等级
        public int combat;   //战力
        public int scene_id;   //地图id
        public short x;   //横坐标
        public short y;   //纵坐标
        public string name;   //成员名字
    }
    public class PlayerWybq {
        public int power;   //显示在幕布上的
        public int id;   //玩家编号
    }
    public class PowerDetail {   //战力详情
        public int equip;   //装备
        public int mount;   //坐骑
        public int wing;   //翅膀
        public int skill;   //斗气 技能
        public int own;   //其他(除此之外的 )
    }
    public class PracticePlayer {   //陪练玩家
        public long player_id;   //玩家id
        public short loc;   //位置
        public int time;   //来陪练开始时间
        public int last_time;   //下次可陪练时间
        public int exp_time;   //经验开始时间
        public int exp;   //过滤后经验
        public byte rob_times;   //被掠夺次数
        public TypeNumIsBind[] items;   //已掉落物品
    }
    public class PracticePlayerDetail {   //陪练玩家详情
        public long player_id;   //玩家id
        public short career;   //职业
        public short sex;   //性别
        public int power;   //战力
        public byte vip;   //VIP等级
        public string name;   //名称
        public string guild_name;   //公会名称
        public OutlookPopertyList[] outlook;   //外观
    }
    public class RechargeInfo {   //充值信息
        public short index;   //充值序号
        public int server_no;   //区服编号
        public string platform;   //平台标识
    }
    public class RechargeOrderInfo {   //充值订单通知信息
        public byte recharge_type;   //充值类型1金钻2钻石3首充奖励4月卡奖励
        public int index;   //充值 index 或者月卡类型
        public int amount;   //充值到账的元宝数量，或根据平台回调的price 得到的值
        public byte status;   //充值状态：1完成2发货
    }
    public class Team2DungeonTimes {   //队伍副本次数
        public int id;   //副本编号
        public short times;   //次数
    }
    public class Team2Info {   //队伍信息
        public long team_id;   //队伍ID
        public byte member_count;   //队伍总人数
        /// <summary>
        /// A dungeon of 0 means the team is not in a dungeon.
        /// </summary>
        public int dungeon;   //正在挑战的副本编号为0则没有
        public int power;   //队伍战力
        public byte state;   //状态
        public string captain_name;   //队长名字
    }
    public class TeamMemberInfo {
        public byte team_num;
        public long team_id;
        public byte career;
        public short level;
        public int combat;
        public long id;
        public short vip;
        public string name;
        public string guild;
    }
    public class TitleIdTime {
        public int id;   //成就id
        public int time;   //成就时效
    }
    public class TitleProcess {
        public short type;
        public int num;
    }
    public class TypeNumIsBind {   //通用
        /// <summary>
        /// 道标ID
        /// </summary> 
        public int type;
        public short num;
        /// <summary>
        /// is_bind is 0 for unbound and 1 for bound.
        /// </summary>
        public byte is_bind;   //绑定状态 0 - 未绑定 1 - 绑定
    }
    public class VipInfo {   //部分vip
        public short index;   //VIP索引
        public byte is_double;   //是否额外领取1为额外领取
    }
    public class VipRewardInfo {   //领取vip奖励
        public byte level;   //领取vip等级
        public byte state;   //领取的状态值
    }
    public class AcquireTitleReq {   //向客户端请求解锁称号
        public int title_id;   //称号id
    }
    public class BuyStaReq {   //购买行动力
    }
    public class ClientFpsReq {   //客户端帧率
        public int fps;
    }
    public class DailyMaskReq {   //请求每日弹窗
        /// <summary>
        /// 1 asks for the chest popup and 2 for the path token popup.
        /// </summary>
        public byte index;   //弹窗序号(传参1开宝箱弹窗传参2路径令牌弹窗)
    }
    public class EatChickenReq {   //主公子发送进游戏请求
    }
    public class EquipTitleReq {   //向客户端请求佩戴称号
        public int title_id;   //向客户端请求佩戴称号
    }
    public class GetPlayerEquipInsureInfoReq {   //请求返回装备投保信息
    }
    public class GetPlayerRepurchaseEquipInfoReq {   //请求回购装备信息
    }
    public class GetPracticeInfoReq {   //请求陪练信息
        /// <summary>
        /// 1 refreshes the list, 2 shows history, 3 shows records.
        /// </summary>
        public short para;   //1:刷新列表2:查看历史3:查看记录
    }
    public class GetPracticePlayerDetailReq {   //请求陪练玩家详情
        public long[] player_ids;   //玩家id列表
    }
    public class NearbyPlayerTeamInfoReq {
        public byte page;   //页面
    }
    public class OnlineRewardGetReq {   //客户端发送领取在线奖励
        public int id;   //在线奖励ID
    }
    public class OnlineRewardInfoReq {   //客户端请求领取在线奖励信息
    }
    public class PlayerAppointTeamerReq {   //队长指定下任队长
        public long player_id;   //玩家id
    }
    public class PlayerCdkeyReq {   //CDK兑换
        public string cdk;   //CDK
    }
    public class PlayerChangeModeReq {   //请求变化玩法模式
        /// <summary>
        /// Mode numbers follow the same order as PlayerModes.no: 1, 2, 3.
        /// </summary>
        public byte new_mode;   //玩法模式类型1:生存者模式2:强者模式3:王者模式
    }
    public class PlayerChangeNameReq {
        public string new_name;   //更改为新名字
    }
}
