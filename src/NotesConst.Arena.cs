/// <summary>
/// Notification names for the arena's PureMVC flow, and each value equals its constant's name. In
/// the shown code, player cards send START_CHALLENGE or one of the NEED_ notifications. ArenaProxy
/// sends WIN, LOSE, RANK_REWARD_TIME_UPDATE and GET_MAX_RANK_AWARD_BACK. Result buttons send
/// GET_CHALLENGE_REWARD, reward rows send GET_RANK_REWARD, and the reward panel sends
/// REF_REWARD_PANEL on refresh.
/// </summary>
public class ArenaNotes
{
	//竞技场
	public const string ARENA_REF_PANEL = "ARENA_REF_PANEL"; //刷新竞技场

	public const string ARENA_REQ_CHALLENGE = "ARENA_REQ_CHALLENGE"; //请求挑战
	public const string ARENA_START_CHALLENGE = "ARENA_START_CHALLENGE"; //开始挑战
	public const string ARENA_WIN_CHALLENGE = "ARENA_WIN_CHALLENGE"; //挑战胜利
	public const string ARENA_LOSE_CHALLENGE = "ARENA_LOSE_CHALLENGE"; //挑战失败
	public const string ARENA_CHALLENGE_END = "ARENA_CHALLENGE_END"; //挑战结束
	public const string ARENA_SKIP_CHALLENGE = "ARENA_SKIP_CHALLENGE"; //跳过挑战
	public const string ARENA_REQ_BUY_CHALLENGE_CHANCE = "ARENA_REQ_BUY_CHALLENGE_CHANCE"; //请求购买挑战机会
	public const string ARENA_GET_FIGHT_TARGET_INFO = "ARENA_GET_FIGHT_TARGET_INFO"; //请求对战对象详细信息
	public const string ARENA_GET_CHALLENGE_REWARD = "ARENA_GET_CHALLENGE_REWARD"; //请求领取挑战结果奖励
	public const string ARENA_GET_RANK_REWARD = "ARENA_GET_RANK_REWARD"; //请求领取竞技场排名奖励
	public const string ARENA_RANK_REWARD_TIME_UPDATE = "ARENA_RANK_REWARD_TIME_UPDATE"; //竞技场排名奖励时间刷新
	public const string ARENA_CHALLENGE_CHANCE_UPDATE = "ARENA_CHALLENGE_CHANCE_UPDATE"; //挑战次数刷新
	public const string ARENA_NEED_BUY_VIP = "ARENA_NEED_BUY_VIP"; //挑战次数用尽，需要购VIP
	public const string ARENA_NEED_BUY_CHANCE = "ARENA_NEED_BUY_CHANCE"; //挑战次数用尽，需要购买挑战次数
	public const string ARENA_NEED_UP_VIP = "ARENA_NEED_UP_VIP"; //挑战次数已达到最大购买值，需要提高VIP等级
	public const string ARENA_GET_FULL_CLASH_INFO = "ARENA_GET_FULL_CLASH_INFO"; //获取历史记录（所有的）


	public const string GET_HISTORY_TOP_AWARD = "GET_HISTORY_TOP_AWARD"; 
	public const string GET_MAX_RANK_AWARD_BACK = "GET_MAX_RANK_AWARD_BACK"; 
	public const string ARENA_REF_REWARD_PANEL = "ARENA_REF_REWARD_PANEL";//刷新奖励页面
}
