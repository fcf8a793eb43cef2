/*
 * Result overlay for an arena fight. The win and lose sub-pages are hidden whenever the component
 * is enabled. Either reward button hides its own sub-page and sends the same
 * ARENA_GET_CHALLENGE_REWARD notification, so both outcomes lead to one reward request.
 */
using UnityEngine;

using PrireLin.Managers;

using NetProtocol;
using Config;
using PureMVC.Patterns;

public class ArenaPagePVP : UIViewBase
{
	public UIButton btnSkip;

	public UISlider playerHPBar1;
	public UISlider playerHPBar2;

	//win
	public GameObject SubPageWin;
	public UIButton btnGetWinReward;
	public ItemListView gridWin;
	public UILabel txtRankup;

	//lose
	public GameObject SubPageLose;
	public UIButton btnGetLoseReward;
	public ItemListView gridLose;

	public TurnBasedFightView turnBaseCon;

	void Start()
	{
		Pool.GetComponent<UIEventListener>(btnGetWinReward).onClick = OnClickbtnGetWinReward;
		Pool.GetComponent<UIEventListener>(btnGetLoseReward).onClick = OnClickbtnGetLoseReward;
	}

	/// <summary>
	/// Both result sub-pages start hidden each time the page is shown, so a result from an earlier
	/// fight does not stay on screen.
	/// </summary>
	void OnEnable()
	{
		SubPageWin.SetActive(false);
		SubPageLose.SetActive(false);
	}

	void OnClickbtnGetWinReward(GameObject go){
		SubPageWin.SetActive(false);
		Facade.Instance.SendNotification(ArenaNotes.ARENA_GET_CHALLENGE_REWARD);
	}
	
	void OnClickbtnGetLoseReward(GameObject go){
		SubPageLose.SetActive(false);
		Facade.Instance.SendNotification(ArenaNotes.ARENA_GET_CHALLENGE_REWARD);
	}

}
