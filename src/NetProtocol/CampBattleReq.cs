/*
 * Declares nine request classes for camp battle features, none of which has a field, so every
 * instance of a class is identical and only its type tells one request from another. Their
 * constructors are empty, so creating one has no side effects.
 */
namespace NetProtocol
{
	public class CampBattleFlagStatusReq
	{
		public CampBattleFlagStatusReq()
		{
		}
	}

	public class CampBattleInvoteFightReq
	{
		public CampBattleInvoteFightReq()
		{
		}
	}

	public class CampBattleJoinReq
	{
		public CampBattleJoinReq()
		{
		}
	}

	public class CampBattleKillRankReq
	{
		public CampBattleKillRankReq()
		{
		}
	}

	public class CampBattleLordsReq
	{
		public CampBattleLordsReq()
		{
		}
	}

	public class CampBattleRewardReq
	{
		public CampBattleRewardReq()
		{
		}
	}

	public class CampBattleStatusReq
	{
		public CampBattleStatusReq()
		{
		}
	}

	public class CampBattleStriverFlagReq
	{
		public CampBattleStriverFlagReq()
		{
		}
	}

	public class CampBattleTimeReq
	{
		public CampBattleTimeReq()
		{
		}
	}
}
