//协议号,集中管理的协议号
namespace NetProtocol
{
    /// <summary>
    /// Commands for 20001, 20002, 20004, 20009, 20100 and 12004 use literals rather than these
    /// constants, so editing a value here leaves those commands unchanged.
    /// </summary>
    public class PackageType
    {
        public const int EXIT_ROOM = 12004;//退出房间
        /// <summary>
        /// This code sits outside the 20000 range used by the other fight codes.
        /// </summary>
        public const int FIGHT_GAMESTART = 4611;//游戏开始
        public const int SKILL_EFFECT_ADD_BUFF = 12414;//增加buff效果
        public const int FIGHT_ATTACK = 20002;//攻击
        public const int FIGHT_SELECTSKILL = 20003;//选择技能
        public const int FIGHT_GAMEOVER = 20004;//游戏结束
        public const int GET_BATTLE_INFO = 12900;//获取战场信息
        public const int TRIGGER_FIGHT = 20021;//触发战斗
        public const int INIT_FIGHT = 20001;//战斗初始化
        public const int UPDATE_FIGHT = 20009;//战斗更新
        public const int RESTORE_FIGHT = 20100;//战斗恢复(断线重连)
    }
}
