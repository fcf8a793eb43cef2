/*
 * Click handler for a function button: setFun stores a panel name, function name, task id and
 * close parameters, and a click later opens that panel, makes the task active, cancels path
 * guiding and asks for the vitality info to refresh.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;
using Config;

public class NewFunBT : MonoBehaviour
{
	string nUiName;
	string nFunName;
	public UIButton nOnClick;
	int curId;
	CloseParam _closeParam;

	void Start()
	{
		Pool.GetComponent<UIEventListener>(nOnClick).onClick = newOnClick;
	}

	public void setFun(int id, string name, string FunName, CloseParam closeParam)
	{
		_closeParam = closeParam;
		nUiName = name;
		nFunName = FunName;
		curId = id;
	}

	void newOnClick(GameObject go)
	{
		ClickTask(go);
	}

	void ClickTask(GameObject go)
	{
		EventManager.instance.DispatchEvent(EventManager.instance, "USER_INPUT");
		ManagerTemplate<FightManager>.instance.cleanCurTarget();
		StartCoroutine(playFun());
	}

	IEnumerator playFun()
	{
        // Waits two frames, so the USER_INPUT dispatch and target clearing in ClickTask happen
        // before the panel opens.
        yield return 0;
        yield return 0;

		ManagerTemplate<UIManager>.instance.ShowUIPanel (nUiName, true, nFunName, 0, _closeParam, 100);
		ManagerTemplate<TaskManager>.instance.ActiveTaskID = curId;
		ManagerTemplate<PathGuideManager>.instance.CancelPathGuide();
		EventManager.instance.DispatchEvent(EventManager.instance, "UPDATE_VITALITY_INFO");
	}
}
