/*
 * Sends daily liveness requests as messages 13083 and 13084, and on register listens on 13083 to
 * cache the reply on TaskManager.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using PrireLin.Managers;
using PrireLin;
using NetProtocol;

public class NewVitalityProxy : Proxy
{
	public static string NAME = "NewVitalityProxy";

	public NewVitalityProxy() : base(NAME)
	{

	}

	public override void OnRegister()
	{
		ProtocolManager.AddListener(13083, openvitalityResp);
	}

	protected void openvitalityResp(params object[] args)
	{
		// args[0] is the error code; only 0 stores the reply, sets DailyTaskNum from its task
		// count and then calls _DailyTaskReds.
		int ec = (int)args[0];
		if (ec == 0)
		{
			TaskManager.me.playerLivenessDataResp = args[1] as PlayerLivenessDataResp;
			TaskManager.me.DailyTaskNum = TaskManager.me.playerLivenessDataResp.task_infos.Length;
			RewardManager.me._DailyTaskReds();
			
		}
	}

	//请求每日活跃任务数据

	public void openvitality(PlayerLivenessDataReq res)
	{
		ProtocolManager.instance.SendMessage(13083, res);
	}
	public void VitalityReward(PlayerLivenessRewardReq req)
	{
		ProtocolManager.instance.SendMessage(13084, req);
	}


}
