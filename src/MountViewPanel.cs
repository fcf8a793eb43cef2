/*
 * Mount main panel with four tabs. First init creates a button and a ClonePrefab view for each
 * entry and links them through UIToggledObjects, so each tab activates its own view. It also binds
 * red-point hints to three of the tabs. _FunPanel selects a tab from an index string and refreshes
 * both currency displays.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;

public class MountViewPanel : Panel {

	public GameObject btnTmplet;

	public UIGrid btnGrid ;

	public GameObject viewCon;

	public GameObject cloneTmplet;

	public ClonePrefab nCurrencyBlindGold ;
	public ClonePrefab nCurrencyGold ;

	string [ ] btnNameList = new string [ ]{"坐骑升级","兽魂培养", "坐骑装备" , "坐骑技能"};
	string btnRoleView = "UI/Prefab/Ride/NewRidePanel";
	/// <summary>
	/// Index-aligned with btnNameList; the loop reads this array by the other array's index, so
	/// both must have the same length.
	/// </summary>
	string [ ] btnViewPathList = new string [ ] { "UI/Prefab/Ride/NewRidePanel" , "UI/Prefab/Mount/Train/MountTrain" , "UI/Prefab/Ride/NewMountEquipPanel" , "UI/Prefab/Ride/NewRideSkillPanel"} ;
	List<UIButton> btnList = new List<UIButton> ();
	List<GameObject> viewList = new List<GameObject> ();

	protected override void _FirstInit ()
	{
		Facade.Instance.SendNotification (NewRideCommand.NAME , null , "MOUNT_SKILL_SENT" ) ;
		for (int i = 0; i < btnNameList.Length; ++ i) {
			GameObject obj = NGUITools.AddChild (btnGrid.gameObject , btnTmplet);
			obj.GetComponent<UIButton> ().SetButtonLabel (btnNameList[i], true);
			btnList.Add (obj.GetComponent<UIButton>());

			GameObject clone = NGUITools.AddChild(viewCon , cloneTmplet);
			//将点击对象和关联对象的关系加入
			clone.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[i];
			obj.GetComponent<UIToggledObjects>().activate.Add(clone);
			viewList.Add(clone);
		}
		btnTmplet.SetActive (false);
		cloneTmplet.SetActive (false);
		btnGrid.Reposition ();

		// Tab 2 gets no red-point binding.
		ManagerTemplate<RedPointManager>.instance.bindView("MOUNT_MAIN" , btnList[0].hint);
		ManagerTemplate<RedPointManager>.instance.bindView("MOUNT_SOUL" , btnList[1].hint);
		ManagerTemplate<RedPointManager>.instance.bindView("MOUNT_SKILL" , btnList[3].hint);
	}

	public override void _FunPanel(string funType)
	{
		// funType is the tab index as text; for example, "1" toggles the second tab. A larger
		// index only refreshes currency, and non-numeric text makes int.Parse throw.
		int viewIndex = int.Parse (funType) ;
		if(viewIndex < btnList.Count){
			btnList[viewIndex].GetComponent<UIToggle>().value = true;
		}
		UpdateCurrency();
	}

	public void UpdateCurrency(){
		NetProtocol.PlayerAllInfo m = PlayerManager.me;
		currencyView_bindgold.Init ( CurrencyParam.Create ( "bind_gold" , m.bind_gold));
		currencyView_gold.Init ( CurrencyParam.Create ( "gold" , m.gold));
	}

	private CurrencyOption currencyView_bindgold{
		get {
			return nCurrencyBlindGold.GetObject<CurrencyOption>(true);
		}
	}
	private CurrencyOption currencyView_gold{
		get {
			return nCurrencyGold.GetObject<CurrencyOption>(true);
		}
	}
}
