namespace NetProtocol {
    /// <summary>
    /// Sent by both the init command (20001) and the update command (20009), so a field added here
    /// shows up in both messages.
    /// </summary>
    public class FightData {
		public FightMember[] members;//玩家
		public int timestamp;//开始时间			
		public int bgId;//背景图片id
		public int monsterQueueCount;//怪物波数	
		public int remainMonsterQueueCount;//还剩波数
        public int frame;//回合
	}    
	/// <summary>
	/// 战斗员
	/// </summary>
    public class FightMember {
        /// <summary>
        /// 自己的ID
        /// </summary>
		public long id;
        /// <summary>
        /// 原ID
        /// </summary>
		public long tplId;
        /// <summary>
        /// 战斗机枪类型
        /// </summary>
		public int type;
        /// <summary>
        /// 名称
        /// </summary>
		public string name;
        /// <summary>
        /// 等级
        /// </summary>
		public byte level;
        /// <summary>
        /// 职业
        /// </summary>
		public short job;
        /// <summary>
        /// 性别
        /// </summary>
        public short sex;
        /// <summary>
        /// 坐标
        /// </summary>
		public short pos;
        /// <summary>
        /// 最大血
        /// </summary>
		public int maxHp;
        /// <summary>
        /// 当前血量
        /// </summary>
		public int hp;
        /// <summary>
        /// 当前蓝量
        /// </summary>
		public int mp;
        /// <summary>
        /// 绝对攻击速度(毫秒)
        /// </summary>
		public int atkSpeed;
        /// <summary>
        /// moveFrameCount counts rounds per grid step, while atkSpeed above is in milliseconds; the
        /// two use different units.
        /// </summary>
        public int moveFrameCount;//每移动一格的回合数
        public int moveSpeed;//移动的速度
        /// <summary>
        /// 是否开启自动
        /// </summary>
		public byte isAutoAtk;
        /// <summary>
        /// 行动回合
        /// </summary>
		public short turn;
        /// <summary>
        /// 技能
        /// </summary>
		public FightMemberSkill[] skills;
        /// <summary>
        /// 物品
        /// </summary>
		public FightMemberItem[] items;
	}
    /// <summary>
    /// 技能
    /// </summary>
	public class FightMemberSkill {
        /// <summary>
        /// 技能ID
        /// </summary>
		public int skillId;
        /// <summary>
        /// 冷却
        /// </summary>
		public int second;
        /// <summary>
        /// 使用次数
        /// </summary>
		public int useTimes;
	}
    /// <summary>
    /// The type field here is a long, but FightMember.type is an int.
    /// </summary>
    public class FightMemberItem {
        /// <summary>
        /// 物品id
        /// </summary>
		public long itemId;
        /// <summary>
        /// 物品类型
        /// </summary>
		public long type;
        /// <summary>
        /// 坐标
        /// </summary>
		public short pos;
        /// <summary>
        /// 数量
        /// </summary>
		public int count;
	}
}
