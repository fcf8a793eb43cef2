/*
 * One liveness task row: setInfo fills the reward amounts for the player's level bracket, the
 * progress text and slider, the go button's target panel and the locked gray state. updateBt
 * switches between the go, claim and claimed views from the reward status, and getRewarding sends
 * the claim. setInfo reads mRewardinfo when the task is locked, so updateBt must have run first.
 */
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class NewVitalityBT : MonoBehaviour
{
	public UILabel taskInfo;
	public UISprite taskIco;
	public UIButton taskBT_1;
	public UIButton taskBT_2;
	public UILabel nSta;
	public UISlider slider;
	public GameObject takeItemed;
	
	PlayerLivenessTaskInfo mInfo;
	PlayerLivenessRewardInfo mRewardinfo;
	
	LivenessData mLd;

	public UILabel nLabel_0;
	public UILabel nLabel_1;
	public UILabel nLabel_2;

	public UILabel nLv;
	public CommonItemSlot exp;
	public CommonItemSlot gold;

	int mlv = 0;

	/// <summary>
	/// Numbers of 10000 and up show in units of ten thousand with one decimal, so 25000 gives 2.5
	/// followed by 万.
	/// </summary>
	string GetNumStr(int number)
	{
		if (number >= 10000)
		{
			return (number / 10000f).ToString("#0.0") + "万";
		}
		return number.ToString();
	}

	public void setInfo(LivenessData ld, PlayerLivenessTaskInfo sta)
	{
		mLd = ld;
		mInfo = sta;
		mlv = PlayerManager.me.lv;
		//显示金币与经验
		for (int i = 0; i < ld.rewardCurrency.Count; ++i)
		{
			// conditionParm loses its first and last characters and is split on commas into an
			// inclusive level range; the first matching row sets both currency labels.
			string[] buf = ld.rewardCurrency[i].conditionParm.Substring(1, ld.rewardCurrency[i].conditionParm.Length - 2).Split(',');
			if (mlv >= int.Parse(buf[0])
			    && mlv <= int.Parse(buf[1]))
			{
				nLabel_1.text = "x" + GetNumStr(ld.rewardCurrency[i].currency[0].value);
				nLabel_2.text = "x" + GetNumStr(ld.rewardCurrency[i].currency[1].value);
				break;
			}
		}
		// Without task status, only the reward labels are filled.
		if(sta == null)
		{
			return;
		}
		nLabel_0.text = ld.name;
		//显示任务完成情况
		string zt = "[ffffff]";
		if (sta.src == sta.dest)
		{
			zt = "[00ff00]";
		}

		//设置完成信息
		taskInfo.text = ld.desc + zt + " ( " + sta.src + "/" + sta.dest + " )[-]";
		ManagerTemplate<AniResManager>.instance.SetFunctionIcon (taskIco, ld.iconName);
        CloseParam closeParam = new CloseParam();
        closeParam.name = "UI/Prefab/Task/NewTaskPanel";
        closeParam.funEx = "1";
        taskBT_1.gameObject.GetComponent<NewFunBT>().setFun(ld.id, ld.specialUi.uiName, ld.specialUi.funName, closeParam);
        exp.UpdateSlotWithNum(299994L, Vector3.zero, -1, null, true);
		gold.UpdateSlotWithNum(299991L, Vector3.zero, -1, null, true);
		
		// The slider shows src/dest below completion, so 3 of 5 gives 0.6, and is full once src
		// reaches dest.
		if(sta.src < sta.dest)
		{
			if(sta.dest != 0)
			{
				slider.value = (float) sta.src / sta.dest;
			}
		}
		else
		{
			slider.value = 1;
		}

		// Below the task's required level the row is grayed, the go button is shown but disabled,
		// and the claim button is hidden when status is 1.
		if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(ld.lv))
		{
			nSta.text = ld.decStr;
			//置灰
			gameObject.GetComponent<GrayItem>().playGray(true);
			taskBT_1.gameObject.SetActive(true);
			taskBT_1.isEnabled = false;
			if (mRewardinfo.status == 1)
			{
				taskBT_2.gameObject.SetActive(false);
			}
		}
		else
		{
			//点亮
			gameObject.GetComponent<GrayItem>().playGray(false);
			nSta.text = "前  往";
		}
	}

	public void updateBt(PlayerLivenessRewardInfo info, LivenessData ld)
	{
		mRewardinfo = info;
		//当为领取 也就是status == 2
		if(info.status == 2)
		{
			taskBT_1.gameObject.SetActive(false);
			taskBT_2.gameObject.SetActive(false);
			takeItemed.gameObject.SetActive(true);
		}
		//或者为未领取 status == 1 显示领取
		else if (info.status == 1 && ManagerTemplate<PlayerManager>.instance.isOpenUI(ld.lv))
		{
			taskBT_1.gameObject.SetActive(false);
			takeItemed.gameObject.SetActive(false);
			taskBT_2.gameObject.SetActive(true);
		}
		else
		{
			// Any other case, including a claimable reward on a locked task, shows the enabled go
			// button.
			taskBT_2.gameObject.SetActive(false);
			takeItemed.gameObject.SetActive(false);
			taskBT_1.gameObject.SetActive(true);
			taskBT_1.isEnabled = true;
		}
	}

	public void getRewarding()
	{
		PlayerLivenessRewardReq plrr = new PlayerLivenessRewardReq();
		// ld.id is sent truncated to a byte.
		plrr.index = (byte)mLd.id;
		Facade.Instance.SendNotification(NewVitalityCommand.NAME, plrr, "NEW_VITALITY_REWARD");
		//点击领取按钮 让领取按钮变为 已领取
		taskBT_2.gameObject.SetActive(false);
		takeItemed.gameObject.SetActive(true);
	}
}
