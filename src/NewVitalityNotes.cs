/*
 * Constants naming the liveness notifications; their values match the literals the command and
 * mediator switch on, such as NEW_VITALITY_SHOW_PANEL and NEW_VITALITY_REWARD.
 */
using UnityEngine;

public class NewVitalityNotes : MonoBehaviour {
	/**
	 * 显示日常活跃面板
	 * 
	 * data:object
	 **/
	public const string VITALITY_SHOW_PANEL = "NEW_VITALITY_SHOW_PANEL";

	/**
	 * 显示面板回应命令
	 * 
	 * data:null
	 **/
	public const string VITALITY_PANEL = "NEW_VITALITY_PANEL";

	/**
	 * 通知完成奖励界面
	 * 
	 * data:null
	 **/
	public const string VITALITY_PANEL_COMP = "NEW_VITALITY_PANEL_COMP";

	/**
	 * 奖励命令
	 * 
	 * data:null
	 **/
	public const string VITALITY_REWARD = "NEW_VITALITY_REWARD";

	/**
	 * 刷新面板
	 * 
	 * data:null
	 **/
	public const string VITALITY_PANEL_REFRESH = "VITALITY_PANEL_REFRESH";
	public const string VITALITY_SHOW_RED = "VITALITY_SHOW_RED";

} // class
