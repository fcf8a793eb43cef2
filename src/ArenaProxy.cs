/*
 * Connects the arena flow to the network layer. Request methods send protocol messages, and the
 * four response listeners registered in OnRegister turn replies into PureMVC notifications. A
 * challenge resolves in two steps: the fight init reply is kept in tempFightResult and the
 * defender's player info is requested. Only when that info arrives with the matching id is a win
 * or lose notification sent, carrying the defender's data. OnRemove removes the listeners using
 * the same delegates.
 */
using PrireLin.Managers;
using NetProtocol;
using UnityEngine;

public class ArenaProxy: PureMVC.Patterns.Proxy
{
	/// <summary>
	/// The new modifier hides the base Proxy NAME, so this proxy registers under its own name.
	/// </summary>
	public static new string NAME = "ArenaProxy";

	public ArenaProxy()
		:base(NAME)
	{

	}

	public override void OnRegister()
	{
		ProtocolManager.instance.AddProtocolListener((int)ProtocolDefineType.IMAGE_FIGHT_INIT_RESP,_OnImageFightInitResp);
		ProtocolManager.instance.AddProtocolListener((int)ProtocolDefineType.CLASH_GET_REWARD_RESP,_OnGetRewardResp);
		ProtocolManager.instance.AddProtocolListener((int)ProtocolDefineType.PLAYER_GET_OTHERS_INFO_RESP, _OnGetOtherPlayerInfoResp);
		ProtocolManager.instance.AddProtocolListener((int)ProtocolDefineType.CLASH_MAX_RANK_REWARD_RESP, _OnGetMaxRankAwardResp);
	}

	public override void OnRemove()
	{
		ProtocolManager.instance.RemoveProtocolListener((int)ProtocolDefineType.IMAGE_FIGHT_INIT_RESP,_OnImageFightInitResp);
		ProtocolManager.instance.RemoveProtocolListener((int)ProtocolDefineType.CLASH_GET_REWARD_RESP,_OnGetRewardResp);
		ProtocolManager.instance.RemoveProtocolListener((int)ProtocolDefineType.PLAYER_GET_OTHERS_INFO_RESP, _OnGetOtherPlayerInfoResp);
		ProtocolManager.instance.RemoveProtocolListener((int)ProtocolDefineType.CLASH_MAX_RANK_REWARD_RESP, _OnGetMaxRankAwardResp);
	}

	void _OnGetMaxRankAwardResp(params object[] args){

		// args[0] is the transport status and args[1] the decoded message. Nothing is sent on a
		// non-zero status.
		int result = (int)args[0];
		if(result == 0){
			ClashMaxRankRewardResp resp = args[1] as ClashMaxRankRewardResp;
			this.SendNotification(ArenaNotes.GET_MAX_RANK_AWARD_BACK,resp);
		}
	}

	void _OnGetRewardResp(params object[] args){
		int result = (int)args[0];
		if(result == 0){
			ClashGetRewardResp resp = args[1] as ClashGetRewardResp;
			// Both the transport status and the response's own result must be 0 before the stored
			// reward time is updated and announced.
			if(resp.result == 0){
				ArenaManager.instance.UpdateTakeArenaRewardTime(resp.rank_reward_time);
				SendNotification(ArenaNotes.ARENA_RANK_REWARD_TIME_UPDATE, resp.rank_reward_time);
			}
		}


	}


	/// <summary>
	/// Holds one pending fight. A second init reply arriving before the defender info returns
	/// overwrites the first.
	/// </summary>
	NetProtocol.ImageFightInitResp tempFightResult;
	void _OnImageFightInitResp(params object[] args){
		int result = (int)args[0];
		if(result == 0){
			NetProtocol.ImageFightInitResp resp = args[1] as NetProtocol.ImageFightInitResp;
			tempFightResult = resp;
			
			ArenaManager.instance.ReqOtherPlayerInfo(resp.defenseid);

			//resp.result = 1: 成功；resp.result = 2: 失败
		}
	}

	void _OnGetOtherPlayerInfoResp(params object[] args){
		int result = (int)args[0];
		if(result == 0){
			NetProtocol.PlayerGetOtherPlayerInfoResp resp = args[1] as NetProtocol.PlayerGetOtherPlayerInfoResp;
			// Info replies for other players, or arriving with no fight pending, are ignored. The
			// pending fight is cleared before notifying, so a repeated reply for the same id sends
			// nothing. A result of 0 clears the pending fight without any notification.
			if(tempFightResult != null && resp.player_info.id == tempFightResult.defenseid){
				var fightResult = tempFightResult.result;
				tempFightResult = null;
				if(fightResult == 1){//赢了
					this.SendNotification(ArenaNotes.ARENA_WIN_CHALLENGE, resp.player_info);
				}else if(fightResult == 2){//输了
					this.SendNotification(ArenaNotes.ARENA_LOSE_CHALLENGE, resp.player_info);
				}else if(fightResult == 0){//战斗异常 ERROR
					
				}
			}
		}
	}
	
	public void OnReqChallenge(object body){
		ProtocolManager.instance.SendMessage((int)ProtocolDefineType.IMAGE_FIGHT_INIT_REQ, body);
		ArenaManager.instance.isFirstShine = false;//记录是否点击了竞技场入口
	}
	
	public void OnReqBuyChallengeChance(object body){
		ProtocolManager.instance.SendMessage((int)ProtocolDefineType.CLASH_BUY_REQ, body);
	}
	
	public void OnReqRankReward(){
		ProtocolManager.instance.SendMessage((int)ProtocolDefineType.CLASH_GET_REWARD_REQ, null);
	}
	public void GetHistoryTopAward(){
		ProtocolManager.instance.SendMessage((int)ProtocolDefineType.CLASH_GET_MAX_RANK_REWARD_REQ, null);
	}
}
