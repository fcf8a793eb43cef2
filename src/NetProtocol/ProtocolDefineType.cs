namespace NetProtocol
{
	/// <summary>
	/// Message codes by name: X_Y_RESP is the [Cmd] code of class XYResp; a _REQ without a code of
	/// its own takes the code of its _RESP.
	/// </summary>
	public enum ProtocolDefineType
	{
		PLAYER_GET_OTHERS_INFO_RESP = 13004,	// PlayerGetOtherPlayerInfoResp
		IMAGE_FIGHT_INIT_REQ = 19000,
		IMAGE_FIGHT_INIT_RESP = 19000,
		CLASH_GET_REWARD_REQ = 19102,
		CLASH_GET_REWARD_RESP = 19102,
		CLASH_BUY_REQ = 19103,					// ClashBuyCountReq, answered by ClashBuyCountResp
		CLASH_GET_MAX_RANK_REWARD_REQ = 19104,	// ClashMaxRankRewardReq
		CLASH_MAX_RANK_REWARD_RESP = 19104,
	}
}
