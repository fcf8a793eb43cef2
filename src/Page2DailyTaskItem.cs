/*
 * Shows one daily liveness task row: name, progress text and bar, exp and gold rewards for the
 * player's level, a go-to button and a claim button. Page2DailyTaskView calls updateBt first,
 * which stores the reward info and picks which button or claimed mark is visible. It then calls
 * setInfo, which fills the texts and may hide the claim button again for a locked task.
 * getRewarding sends the claim and switches to the claimed look without waiting for a reply.
 */
using UnityEngine;
using System;

public class Page2DailyTaskItem : MonoBehaviour
{

    public UILabel taskInfo;
    public UISprite taskIco;

    public UIButton taskBT_1;
    public UIButton taskBT_2;

    public UILabel nSta;
    public UISlider slider;
    public UISprite takeItemed;

    private NetProtocol.PlayerLivenessTaskInfo mInfo;
    private NetProtocol.PlayerLivenessRewardInfo mRewardinfo;
    private Config.LivenessData mLd;

	public UILabel nLabel_0;
	//经验
	public UILabel nLabel_1;
	//金币
	public UILabel nLabel_2;

	public UILabel nLv;
	public CommonItemSlot exp;
	public CommonItemSlot gold;

    private int mlv;

    public void setInfo(Config.LivenessData ld, NetProtocol.PlayerLivenessTaskInfo sta)
    {
        mLd = ld;
        mInfo = sta;

        //奖励
        mlv = PlayerManager.me.lv;
        for (int i=0; i<ld.rewardCurrency.Count; i++)
        {
            // Dropping the first and last characters of conditionParm and splitting on commas
            // yields a level range, so an inner text of 30,49 gives 30 and 49. The first range
            // holding the player's level, with both ends included, supplies currency[0] to the exp
            // label and currency[1] to the gold label.
            string[] strsp = ld.rewardCurrency[i].conditionParm.Substring(1, ld.rewardCurrency[i].conditionParm.Length - 2).Split(',');
            if (mlv >= int.Parse(strsp[0]) && mlv <= int.Parse(strsp[1]))
            {
                nLabel_1.text = "x" + ld.rewardCurrency[i].currency[0].value.ToString();
                nLabel_2.text = "x" + ld.rewardCurrency[i].currency[1].value.ToString();
                break;
            }
        }

        // Without task progress, only the reward labels are filled.
        if (sta == null)
        {
            return;
        }

        //显示文字
        nLabel_0.text = ld.name;
        string rgb = "[ff0000]";
        if (sta.src == sta.dest)
        {
            rgb = "[00ff00]";
        }

        taskInfo.text = ld.desc + rgb + " ( " + sta.src.ToString() + "/" + sta.dest.ToString() + " )[-]";
        ManagerTemplate<AniResManager>.instance.SetFunctionIcon(taskIco, ld.iconName);

        CloseParam closeParam = new CloseParam();
        closeParam.name = "UI/Prefab/DailyActivity/DailyActivityPanel";
        closeParam.funEx = "1";
        taskBT_1.gameObject.GetComponent<NewFunBT>().setFun(ld.id, ld.specialUi.uiName, ld.specialUi.funName,closeParam);
		exp.UpdateSlotWithNum (299994L, UnityEngine.Vector3.zero, -1, null, true);
		gold.UpdateSlotWithNum (299991L, UnityEngine.Vector3.zero, -1, null, true);
        // The bar shows src/dest while the task is unfinished, guarded against a dest of 0, and is
        // full once src reaches or passes dest; 3 of 4 gives 0.75.
        if (sta.src < sta.dest)
        {
            if (sta.dest != 0)
            {
                slider.value = sta.src / (float)sta.dest;
            }
        }
        else
        {
            slider.value = 1.0f;
        }

        // A task whose isOpenUI check fails is grayed out and shows its decStr with a disabled
        // go-to button. It also hides the claim button when status is 1, which reads mRewardinfo,
        // so updateBt must have run first.
        if (!ManagerTemplate<PlayerManager>.instance.isOpenUI(ld.lv))
        {
            nSta.text = ld.decStr;
            this.gameObject.GetComponent<GrayItem>().playGray(true);
            taskBT_1.gameObject.SetActive(true);
            taskBT_1.isEnabled = false;
            if (mRewardinfo.status == 1)
            {
                taskBT_2.gameObject.SetActive(false);
            }
        }
        else
        {
            this.gameObject.GetComponent<GrayItem>().playGray(false);
            nSta.text = "立即前往";
        }
    }

    public void updateBt(NetProtocol.PlayerLivenessRewardInfo info, Config.LivenessData ld)
    {
        mRewardinfo = info;
        taskBT_1.gameObject.SetActive(false);
        taskBT_2.gameObject.SetActive(false);
        takeItemed.gameObject.SetActive(false);
        if (info.status == 2)
        {
            takeItemed.gameObject.SetActive(true);
        }
        else if (info.status == 1 && ManagerTemplate<PlayerManager>.instance.isOpenUI(ld.lv))
        {
            taskBT_2.gameObject.SetActive(true);
        }
        else
        {
            taskBT_1.gameObject.SetActive(true);
            taskBT_1.isEnabled = true;
        }
    }

    public void getRewarding()
    {
        NetProtocol.PlayerLivenessRewardReq req = new NetProtocol.PlayerLivenessRewardReq();
        req.index = (byte)mLd.id;
        PureMVC.Patterns.Facade.Instance.SendNotification(NewVitalityCommand.NAME, req, "NEW_VITALITY_REWARD");
        taskBT_2.gameObject.SetActive(false);
        takeItemed.gameObject.SetActive(true);
    }
}
