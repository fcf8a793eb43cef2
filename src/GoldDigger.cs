/*
 * Shows a gold-mine entry card: remaining entries, description lines from a DataManager table, and
 * an enter button. Start fills the labels and binds the button, which sends an enter request as a
 * notification. OnEnable picks which of the two buttons shows, and Unity runs it before Start on
 * first activation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;

using Obj = UnityEngine.Object;
using PureMVC.Patterns;
using Config;

public class GoldDigger : MonoBehaviour
{
	public UILabel collectNum;
	public UIButton goButton;
	public UIButton GoButtonGrey;	//置灰通用按钮
	public List<UILabel> allDes = new List<UILabel>();

	void Start()
	{
		// Remaining is max_times - times, so max 5 with 2 used shows "3/5".
		collectNum.text = ManagerTemplate<DungeonManager>.instance.timesResp.max_times - ManagerTemplate<DungeonManager>.instance.timesResp.times + "/" +ManagerTemplate<DungeonManager>.instance.timesResp.max_times;

		Pool.GetComponent<UIEventListener>(goButton).onClick = EnterGoldMineScene;

		DataGoldenGetDescTbl data = ManagerTemplate<DataManager>.instance.GetData<DataGoldenGetDescTbl>(ResConfig.TPL_GOLDEN_GET_DESC_TPL);
		string str = data.data[0];
		setGetLabel(str);
	}

	private void setGetLabel(string str)
	{
		// Each '|'-separated piece goes to the label at the same index. Pieces beyond allDes are
		// dropped, and surplus labels keep their text.
		string[] array = str.Split('|');

		for (int i = 0; i < array.Length ; i++ )
		{
			if (allDes.Count > i)
			{
				allDes[i].text = array[i];
			}
		}
	}


	void OnEnable()
	{
		SetBtn();
	}

	void EnterGoldMineScene(GameObject go)
	{
		GoldenMineEnterReq req = new GoldenMineEnterReq();
		Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "ENTER_GOLDEN_MINE");
	}

	/// <summary>
	/// 设置按钮显示
	/// </summary>
	void SetBtn()
	{
		bool levelEnough = PlayerManager.me.lv >= 40;
		goButton.gameObject.SetActive(levelEnough);
		GoButtonGrey.gameObject.SetActive(!levelEnough);	//是否等级足够  这两个按钮互换显示
	}

}
