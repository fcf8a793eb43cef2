/*
 * Meridians panel. It shows the current meridian tier's cultivation cost, its attributes from
 * PropertyManager, and per-level labels and markers in eight slots, and it sends upgrade and
 * practice requests through MeridiansCommand. ShowConfigTxt is the single redraw: it caches cfg
 * for the upgrade button and either plays a two-second level-up effect that ends by redrawing
 * again, or updates the markers straight away. Practice info is requested on init, and the reply
 * comes back through the mediator into UpdatePraticeInfo.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class MeridiansPanel : Panel {

	public UIButton btnClose;
	public UIButton btnTest;
	public GameObject mainpage;
	public UILabel baseTxt;
	public UILabel depleteTxt;
	public UILabel hasTxt;
	/// <summary>
	/// These two arrays have eight slots each and are indexed by config level minus one.
	/// </summary>
	public UILabel[] showJiBieList = new UILabel[8];
	public GameObject[] leveObje = new GameObject[8];
	public List<UIImageButton> btnlist = new List<UIImageButton>();
	public UILabel tongGuangLab;
	public GameObject CanLeveEffect;
	public GameObject EnterLeveEffect;
	private Config.Meridianscfg cfg;
	private int mCurLevel = 0;
	
	private UIFont mFont;

	/// <summary>
	/// Every label receives the text, but only the label at index id is activated. An id outside
	/// the array hides all of them.
	/// </summary>
	private void setJiBieShow(int id,string name){
		for(int i=0 ; i<showJiBieList.Length ; i++){
			showJiBieList[i].gameObject.SetActive(id == i);
			showJiBieList[i].text = name;
		}

	}

	protected override void _Init(){
		Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
		Pool.GetComponent<UIEventListener>(btnTest).onClick = OnClickbtnTest;
		// The practice info reply arrives later, through the mediator's GET_PRACTICE_INFO_COM
		// handler.
		Facade.Instance.SendNotification(MeridiansCommand.NAME, null, MeridiansNotes.MERIDIANS_REQ_PRACTICE_INFO);
		ShowConfigTxt();
		BindBtnListFunction();
	}
	
	private void BindBtnListFunction()
	{
		for(int i=0 ; i<btnlist.Count ; i++){
			Pool.GetComponent<UIEventListener>(btnlist[i]).onClick = OnClickbtnMM;
		}
		Pool.GetComponent<UIEventListener>(mainpage.transform.Find("btnPractice")).onClick = OnClickbtnPractice;
	}
	
	private void OnClickbtnMM(GameObject go)
	{
		// Buttons 0–4 map to ids 10001–10005, and any later index falls back to 10001.
		int index = btnlist.FindIndex(delegate(UIImageButton btn){
			return btn.gameObject == go;
		});
		if(index>=0 && index< btnlist.Count)
		{
            int itemId;
            switch (index)
            { 
                case 0:
                    itemId = 10001;
                    break;
                case 1:
                    itemId = 10002;
                    break;
                case 2:
                    itemId = 10003;
                    break;
                case 3:
                    itemId = 10004;
                    break;
                case 4:
                    itemId = 10005;
                    break;
                default:
                    itemId = 10001;
                    break;
            }
			PracticeOpenReq body = new PracticeOpenReq();
            body.id = itemId;
            Facade.Instance.SendNotification(MeridiansCommand.NAME, body, MeridiansNotes.MERIDIANS_REQ_PRACTICE);
		}
	}
	
	private void OnClickSwitch(GameObject go)
	{
		if (mainpage.activeInHierarchy)
		{
			mainpage.SetActive(false);
		}
		else
		{
			mainpage.SetActive(true);
		}
	}
	


	
	/// <summary>
	/// Only markers below lv-1 are turned on. For example, lv 3 turns on indexes 0 and 1, and lv 1
	/// turns them all off.
	/// </summary>
	private void setTheLevel(int lv){
		for(int i=0 ; i<leveObje.Length ; i++){
			if(i<lv-1){
				leveObje[i].SetActive(true);
			}else{
				leveObje[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// A linear search by key that returns 0 when cfg is null or the key is absent.
	/// </summary>
	private int getMeridianValue(Config.Meridianscfg cfg,string name){
		if(cfg==null){
			return 0;
		}
		for(int i=0 ; i<cfg.attrs.Count ; i++){
			if(cfg.attrs[i].key == name){
				return cfg.attrs[i].value;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// nextCfg and type are not read; only cfg's attrs are shown. dic.Add throws if attrs repeats a
	/// key.
	/// </summary>
	public string getStringAtt(Config.Meridianscfg cfg,Config.Meridianscfg nextCfg,int type){
		string str = string.Empty;
		PropertyManager<string,int> mgr = new PropertyManager<string, int>();
		Dictionary<string, int> dic = new Dictionary<string, int>();
		for(int i=0 ; i<cfg.attrs.Count ; i++){
			mgr.Add(cfg.attrs[i].key , cfg.attrs[i].value);
			dic.Add(cfg.attrs[i].key , cfg.attrs[i].value);
		}
		switch(PlayerManager.heroVO.career)
		{
		case 100:
			mgr.Push(new string[] {
				"min_attack",
				"max_attack"
			}, "物攻:#v0 - #v1\n");
			break;
		case 200:
			mgr.Push(new string[] {
				"min_magic_attack",
				"max_magic_attack"
			}, "魔攻:#v0 - #v1\n");
			break;
		case 300:
			mgr.Push(new string[] {
				"min_taoist_attack",
				"max_taoist_attack"
			}, "道攻:#v0 - #v1\n");
			break;
		}
		mgr.Push(new string[] {
			"min_def",
			"max_def"
		}, "物防:#v0 - #v1\n");
		mgr.Push(new string[] {
			"min_magic_def",
			"max_magic_def"
		}, "魔防:#v0 - #v1\n");
		mgr.Push(new string[] {
			"hp_lim", 
		}, "血量上限:#v0\n");
		mgr.Push(new string[] {
			"mp_lim", 
		}, "魔量上限:#v0\n");
		mgr.Push(new string[] {
			"att_speed", 
		}, "攻击速度:#v0\n");
		mgr.Push(new string[] {
			"crit_ratio", 
		}, "暴击值:#v0\n");
		mgr.Push(new string[] {
			"crit_resist", 
		}, "暴击抗性:#v0\n");
		mgr.Push(new string[] {
			"hit", 
		}, "命中值:#v0\n");
		mgr.Push(new string[] {
			"dodge", 
		}, "闪避值:#v0\n");
		mgr.Push(new string[] {
			"hp_speed", 
		}, "血量恢复:#v0\n");
		mgr.Push(new string[] {
			"mp_speed", 
		}, "魔量恢复:#v0\n");
		str = mgr.Output();
		return str;
	}
	
	/// <summary>
	/// The labels and effects are reset first. When meridians is 0, the method stops there and the
	/// labels stay empty.
	/// </summary>
	public void ShowConfigTxt(bool isLevel = false)
	{
		hasTxt.text = string.Empty;
		baseTxt.text = string.Empty;
		depleteTxt.text = string.Empty;
		EnterLeveEffect.SetActive(false);
		CanLeveEffect.SetActive(false);
		btnTest.isEnabled = true;
		
		if (PlayerManager.me.meridians != 0)
		{
			int meridians = PlayerManager.me.meridians;
			cfg = ManagerTemplate<PlayerManager>.instance.GetMeridiansCfg(meridians);
			// nextCfg is only passed through to getStringAtt.
			Config.Meridianscfg nextCfg = ManagerTemplate<PlayerManager>.instance.GetMeridiansCfg(cfg.nextCfgId);

			// At the maximum id, the upgrade button is hidden and the "all opened" text is shown;
			// otherwise the upgrade marker effect is shown.
			if (meridians == ManagerTemplate<PlayerManager>.instance.getMaxMeridiansId())
			{
				btnTest.gameObject.SetActive(false);
				tongGuangLab.text = "您已打通所有经脉";
				CanLeveEffect.SetActive(false);
			}
			else
			{
				btnTest.gameObject.SetActive(true);
				tongGuangLab.text = string.Empty;
                CanLeveEffect.SetActive(true);
			}
			
			string te = string.Empty;
			// Example: cultivation 80 against a cost of 100 shows "[ff0000]80[-]/100".
			if (PlayerManager.me.cultivation < cfg.upCost.value)
			{
				te = "[ff0000]";
			}
			hasTxt.text = te + PlayerManager.me.cultivation.ToString() + "[-]/" + cfg.upCost.value.ToString();
			depleteTxt.text = getStringAtt(cfg, nextCfg, PlayerManager.me.career);
			// This guard keeps level-1 inside leveObje, so with eight slots only levels 1 to 8 get
			// a label and a marker position.
			if (leveObje.Length > cfg.level - 1)
			{
				CanLeveEffect.transform.localPosition = leveObje[cfg.level - 1].transform.localPosition;
				string showAttr = cfg.showAttrs;
				List<string> showAttrList = new List<string>();

				// Example for career 100: "物攻+10,魔攻+10,血量+50" keeps the first and third entries.
				// An empty showAttrs yields one empty entry, and any other career keeps every
				// entry.
				int startIndex = 0;
				int commaIndex = 0;
				// Splits showAttrs on commas and drops entries naming another career's attack.
				while (true)
				{
					string attrName = string.Empty;
					commaIndex = showAttr.IndexOf(",", startIndex);
					if (commaIndex == -1)
					{
						attrName = showAttr.Substring(startIndex);
					}
					else
					{
						attrName = showAttr.Substring(startIndex, commaIndex - startIndex);
					}
					int indexcd = attrName.IndexOf("道攻");
					int indexmg = attrName.IndexOf("魔攻");
					int indexwg = attrName.IndexOf("物攻");

					bool iscun = true;
					if (PlayerManager.heroVO.career == 100)
					{
						if (indexmg != -1 || indexcd != -1)
						{
							iscun = false;
						}
					}
					else if (PlayerManager.heroVO.career == 200)
					{
						if (indexcd != -1 || indexwg != -1)
						{
							iscun = false;
						}
					}
					else if (PlayerManager.heroVO.career == 300)
					{
						if (indexwg != -1 || indexmg != -1)
						{
							iscun = false;
						}
					}
					if (iscun)
					{
						showAttrList.Add(attrName);
					}
					if (commaIndex == -1)
					{
						break;
					}
					startIndex = commaIndex + 1;
				}
				// The label text is the tier name followed by each kept entry on its own line.
				showAttr = cfg.name;
				for (int i = 0; i < showAttrList.Count; i++)
				{
					showAttr += "\n" + showAttrList[i];
				}
				setJiBieShow(cfg.level - 1, showAttr);
			}
			
			// Only the effect branch defers setTheLevel. The coroutine calls ShowConfigTxt()
			// without isLevel, so the markers are set after the effect ends.
			if (isLevel && cfg.level < 9)
			{
				StartCoroutine(beginUpEffect());
			}
			else
			{
				setTheLevel(cfg.level);
				mCurLevel = cfg.level;
			}
		}
	}
	
	private void OnClickbtnClose(GameObject go)
	{
		Facade.Instance.SendNotification(MeridiansNotes.MERIDIANS_SHOW_PANEL);
	}
	
	private void OnClickbtnTest(GameObject go)
	{
		// This uses the cfg cached by the last ShowConfigTxt, compared with the current
		// cultivation.
		if(cfg.upCost.value > PlayerManager.me.cultivation)
		{
			TipsManager.ShowTip(224);
		}
		else
		{
			Facade.Instance.SendNotification(MeridiansCommand.NAME, null, MeridiansNotes.MERIDIANS_UP_MERIDIANS);
		}
	}
	

	/// <summary>
	/// btnTest is disabled for the two seconds, and the redraw in ShowConfigTxt enables it again.
	/// The effect sits on the slot for level-2; at level 1 it uses the last slot.
	/// </summary>
	IEnumerator beginUpEffect(){
		btnTest.isEnabled = false;
		CanLeveEffect.SetActive(false);
		if(cfg.level == 1){
			EnterLeveEffect.transform.localPosition = leveObje[leveObje.Length -1].transform.localPosition;
		}else{
			EnterLeveEffect.transform.localPosition = leveObje[cfg.level - 2].transform.localPosition;
		}
		EnterLeveEffect.SetActive(true);

		yield return new WaitForSeconds (2f);
		EnterLeveEffect.SetActive(false);
		ShowConfigTxt();
		yield return 0;
	}
	
	/// <summary>
	/// Asks the server to open the practice the last 17000 reply names.
	/// </summary>
	private void OnClickbtnPractice(GameObject go)
	{
		PracticeOpenReq body = new PracticeOpenReq();
		body.id = PlayerManager.practice.id;
		Facade.Instance.SendNotification(MeridiansCommand.NAME, body, MeridiansNotes.MERIDIANS_REQ_OPEN_PRACTICE);
	}
	
	/// <summary>
	/// ShowConfigTxt empties baseTxt, so this level only shows until the next redraw.
	/// </summary>
	public void UpdatePraticeInfo(PracticeQueryResp info)
	{
		baseTxt.text = info.level.ToString();
	}
}
