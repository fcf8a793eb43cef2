/*
 * Drives the cross-server battle panel: rules, points and honour, the opening time, and a
 * right-hand area whose layout follows the player's registration state. SetInfo reads the
 * registration and cooldown responses from CrossServiceBattleManager and picks one
 * CrossBattleState for SetPageRight. The cooldown and entry countdown coroutines redraw their
 * labels once a second and call SetInfo(true) when they run out. The start button opens the
 * battle-field chooser, the enter button sends an enter request, and the two goto buttons open a
 * billboard panel or a shop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CrossServiceBattleView : Panel
{
    public List<UIButton> nGotoBtList = new List<UIButton>();
    public UIScrollView nRuleScrollView;
    public UISprite nStartSpGray;
    public UIButton nStartLineBt;
    public UIButton nEnterBattleBt;
    public UILabel nOpenTimeLabel;
    public UILabel nRuleLable;
    public UILabel nScoreLable;
    public UILabel nHonourLable;
    public UILabel nWaitLable;
    public GameObject nStartLineObj;
    public GameObject nChooseBattleFieldObj;
    public GameObject nStartLineInfoObj;
    private Config.CrossServiceBattleConfig _cfg;
    private NetProtocol.CrossFightRegisterResp register_resp;
	private NetProtocol.CorssFightRegisterCdResp battle_cd_resp;
	/// <summary>
	/// Set to false once the shop button is clicked, which keeps the shop hint at status 2 on later
	/// enables of this view.
	/// </summary>
	private bool isFirst = true;
	private void OnEnable()
	{
		// Only the first config row feeds the rules and the opening times.
		_cfg = ManagerTemplate<CrossServiceBattleManager>.instance.nCSBattleCfg.data[0];
		if (_cfg != null) {
			SetInfo ();
		}
		nRuleScrollView.ResetPosition ();
		// The shop button's hint gets status 1 only while UpdateShineFor_SomeShop(9) is true and
		// the shop has not been opened from this view; otherwise it gets status 2.
		if (ManagerTemplate<MallManager>.instance.UpdateShineFor_SomeShop (9) && isFirst) {
			nGotoBtList [1].hint.status = 1;
		} else {
			nGotoBtList [1].hint.status = 2;
		}
	}
	private void Start()
	{
		nGotoBtList.ForEach(delegate(UIButton l) {
			Pool.GetComponent<UIEventListener>(l).onClick = ClickGotoRankShop;
		});
		Pool.GetComponent<UIEventListener>(nStartLineBt).onClick = ClickStartLine;
		Pool.GetComponent<UIEventListener>(nEnterBattleBt).onClick = ClickEnterBattle;
		nChooseBattleFieldObj.SetActive(false);
		nStartLineInfoObj.SetActive(false);
		nEnterBattleBt.gameObject.SetActive(false);
	}

	private void ClickGotoRankShop(GameObject go)
	{
		// The button's index in nGotoBtList picks the action. Index 0 opens the billboard panel if
		// isOpenUI(26) passes and otherwise shows a tip; index 1 opens the shop. A sender not in
		// the list gives -1 and does nothing.
		int nindex = nGotoBtList.FindIndex(delegate(UIButton e) {
			return e.gameObject == go;
		});
		CloseParam nclose_param = new CloseParam();
		nclose_param.name = "UI/Prefab/DailyActivity/CrossServiceBattle";
		switch (nindex)
		{
			case 0:
				if (ManagerTemplate<PlayerManager>.instance.isOpenUI(26)) {
					ManagerTemplate<UIManager>.instance.ShowUIPanel ("UI/Prefab/Billboard/BillboardPanel", true, "28", 0, nclose_param, 100);
				} else {
					TipsManager.ShowTip ("此功能暂未开启.");
				}
				break;
			case 1:
				ManagerTemplate<UIManager>.instance.ShowUIPanel ("UI/Prefab/Npc/ShopComPanel", true, "9", 0, nclose_param, 100);
				isFirst = false;
				break;
			default:
				break;
		}
	}

	private void ClickStartLine(GameObject go)
	{
		// Nothing happens unless is_open is 1. A party member with team_pos 2 is stopped with a
		// tip; anyone else gets the battle-field chooser.
		if (ManagerTemplate<CrossServiceBattleManager>.instance.nBattleStateResp.is_open == 1) {
			if (ManagerTemplate<PartyManager>.instance.isInParty && (ManagerTemplate<PartyManager>.instance.teaminfo != null && ManagerTemplate<PartyManager>.instance.teaminfo.team_pos == 2)) {
				TipsManager.ShowTip ("只有队长才可以申请组队跨服战.");
				return;
			}
			nChooseBattleFieldObj.SetActive(true);
		}
	}

	private void ClickEnterBattle(GameObject go)
    {
        // Entry is requested only in registration state 2, the state whose layout shows this
        // button.
        if(register_resp != null)
        {
            if (register_resp.state == 2)
            {
            Facade.Instance.SendNotification(CrossServiceBatlleCommand.NAME, null, "ENTER_BATTLE_REQ");
            }
        }
    }

	private IEnumerator TimeDelay(long _time)
    {
		long time = _time;
		// The post-decrement means the first label already shows one second less. With 90 the loop
		// first shows 89, which reads as 1 minute (89 / 60), switches to seconds below 60 and runs
		// 90 ticks of about a second.
		while (time-- > 0) {
			if (time < 60) {
				nWaitLable.text = "[ff0000]你逃离了战场，需要" + time.ToString () + "秒后方可进入[-]";
			} else if (time < 3600) {
				nWaitLable.text = "[ff0000]你逃离了战场，需要" + (time / 60).ToString () + "分钟后方可进入[-]";
			} else {
				nWaitLable.text = "[ff0000]你逃离了战场，需要1小时后方可进入[-]";
			}
			yield return new UnityEngine.WaitForSeconds (1.0f);
		}
		// SetInfo(true) stops this coroutine and re-checks the cooldown against server time before
		// falling back to the start page.
		SetInfo(true);
    }

    private IEnumerator TimeDelayEnter(long _times)
    {
        long time = _times;
        while (time-- > 0)
        {
            nEnterBattleBt.SetButtonLabel("进入战场[00ff00](" + ((int)time).ToString() + "秒)[-]", true);
            yield return new UnityEngine.WaitForSeconds(1.0f);
        }
		// When the countdown ends, SetInfo(true) shows the start page even though the stored state
		// is still 2, unless a cooldown is pending.
		SetInfo(true);
    }

    private void SetInfo(bool isFakeStart = false)
    {
		// Stopping all coroutines first keeps at most one countdown running, because every path
		// below starts its countdown after this call.
		StopAllCoroutines();
        //规则
        nRuleLable.text = string.Empty;
        for (int i = 0; i < _cfg.rules.Count; i++)
        {
            nRuleLable.text += (_cfg.rules[i] + "\n");
        }

        
        //积分和荣誉

        nScoreLable.text = "[00ff00]"+PlayerManager.me.cross_fight_point+"[-]";
        nHonourLable.text = "[00ff00]"+ PlayerManager.me.cross_fight_honor + "[-]";

        //开启时间
        register_resp = ManagerTemplate<CrossServiceBattleManager>.instance.nBattleRegisterResp;
		battle_cd_resp = ManagerTemplate<CrossServiceBattleManager>.instance.nBattleCdResp;
		// An unexpired cooldown wins over every registration state: it starts the countdown, shows
		// the wait label and returns.
		if (battle_cd_resp != null) {
			long cd_time = battle_cd_resp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec ();
			if (cd_time > 0) {
				StartCoroutine (TimeDelay (cd_time));
				SetPageRight (CrossBattleState.ColdTime);
				return;
			}
		}
        if (register_resp != null)
        {
			// isFakeStart forces the start page whatever the stored state is. The start button is
			// enabled, and the gray overlay hidden, exactly when is_open is 1.
			if (register_resp.state == 0 || isFakeStart) {
				nOpenTimeLabel.text = OpenTime ();
				nStartLineBt.isEnabled = ManagerTemplate<CrossServiceBattleManager>.instance.nBattleStateResp.is_open == 1;
				nStartSpGray.gameObject.SetActive (!(ManagerTemplate<CrossServiceBattleManager>.instance.nBattleStateResp.is_open == 1));
				SetPageRight (CrossBattleState.None);
			} else if (register_resp.state == 1) {
				nWaitLable.text = ManagerTemplate<CrossServiceBattleManager>.instance.WaitTimeForBattle (register_resp);
				SetPageRight (CrossBattleState.Waiting);
			} else if (register_resp.state == 2) {
				// Seconds left from now until register_resp.time in server time. At zero or less,
				// SetInfo(true) takes the start-page branch, or the cooldown one, and does not
				// come back here.
				long enterCd = register_resp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec ();
				if (enterCd > 0) {
					StartCoroutine (TimeDelayEnter (enterCd));
					SetPageRight (CrossBattleState.CanEnter);
				} else {
					SetInfo (true);
				}
			} else if (register_resp.state == 3) {
				nWaitLable.text = "[00ff00]已经进入战场[-]";
				SetPageRight (CrossBattleState.HasEntered);
			}

        }
    }

    private string OpenTime()
    {
		
		string _time  = string.Empty;
        if (_cfg != null)
        {
			long _now = ManagerTemplate<TimeManager>.instance.CurServerTimeSec ();
			System.DateTime _dt = TimeManager.GetTime (_now.ToString ());
			int _year = _dt.Year;
			int _month = _dt.Month;
			int _day = _dt.Day;
			int _hour = _dt.TimeOfDay.Hours;
			int _minute = _dt.TimeOfDay.Minutes;
			int _second = _dt.TimeOfDay.Seconds;
			int _now_min = _hour * 60 + _minute;
			if (_cfg.date [0] != 0) {
				int _weekday = ManagerTemplate<TimeManager>.instance.CalculateWeekday (_year, _month, _day);
			} else {
				int _openIndex = 0;
				// The loop walks the slots from last to first. A slot that contains now is
				// returned at once as open. Otherwise _openIndex ends as the lowest index that
				// opens later today, or stays 0 when all slots have passed, and that slot is shown
				// as upcoming.
				for (int i = _cfg.time.Count - 1; i >= 0; i--) {
					// Slots are compared in minutes since midnight: a stored 1930 becomes 19 * 60
					// + 30 = 1170.
					int _studio_open = _cfg.time [i].openTime / 100 * 60 + _cfg.time [i].openTime % 100;
					int _studio_end = _cfg.time [i].endTime / 100 * 60 + _cfg.time [i].endTime % 100;
					if (_studio_open <= _now_min && _studio_end > _now_min) {
						_time = ControlTime (_cfg.time [i].openTime, _cfg.time [i].endTime, true);
						return _time;
					} else {
						if (_now_min < _studio_open) {
							_openIndex = i;
						}
					}
				}
					
				_time = ControlTime (_cfg.time [_openIndex].openTime, _cfg.time [_openIndex].endTime, false);
			}
        }
        return _time;
    }

    /// <summary>
    /// Splits HHMM integers into hour and minute text, so 2130 and 2300 give 21:30~23:00, and a
    /// part equal to zero is written as "00". The green head marks an open slot, the red head an
    /// upcoming one.
    /// </summary>
    private string ControlTime(int open_time,int end_time, bool isopen)
    {
		string _time = string.Empty;
		string head = "[ff0000]开放时间:";
		if (isopen)
			head = "[00ff00]战场已开启:";
		string _open_hour = (open_time / 100).ToString ();
		string _open_min = (open_time % 100).ToString ();
		string _end_hour = (end_time / 100).ToString ();
		string _end_min = (end_time % 100).ToString ();
		if (_open_hour == "0")
			_open_hour = "00";
		if (_open_min == "0")
			_open_min = "00";
		if (_end_hour == "0")
			_end_hour = "00";
		if (_end_min == "0")
			_end_min = "00";
		_time = head + _open_hour + ":" + _open_min + "~" + _end_hour + ":" + _end_min + "[-]";
		return _time;
    }

    /// <summary>
    /// Each state gets one right-hand layout. None shows the start-line area, CanEnter the enter
    /// button, and Waiting, HasEntered and ColdTime only the wait label. The chooser and start-line
    /// info objects are hidden in every listed state.
    /// </summary>
    public void SetPageRight(CrossBattleState state)
    {
        switch (state)
        {
            case CrossBattleState.None:
                nStartLineObj.SetActive(true);
                nChooseBattleFieldObj.SetActive(false);
                nStartLineInfoObj.SetActive(false);
                nWaitLable.gameObject.SetActive(false);
                nEnterBattleBt.gameObject.SetActive(false);
                break;
            case CrossBattleState.Waiting:
                nStartLineObj.SetActive(false);
                nChooseBattleFieldObj.SetActive(false);
                nStartLineInfoObj.SetActive(false);
                nWaitLable.gameObject.SetActive(true);
                nEnterBattleBt.gameObject.SetActive(false);
                break;
            case CrossBattleState.CanEnter:
                nStartLineObj.SetActive(false);
                nChooseBattleFieldObj.SetActive(false);
                nStartLineInfoObj.SetActive(false);
                nWaitLable.gameObject.SetActive(false);
                nEnterBattleBt.gameObject.SetActive(true);
                break;
            case CrossBattleState.HasEntered:
                nStartLineObj.SetActive(false);
                nChooseBattleFieldObj.SetActive(false);
                nStartLineInfoObj.SetActive(false);
                nWaitLable.gameObject.SetActive(true);
                nEnterBattleBt.gameObject.SetActive(false);
                break;
			case CrossBattleState.ColdTime:
				nStartLineObj.SetActive(false);
				nChooseBattleFieldObj.SetActive(false);
				nStartLineInfoObj.SetActive(false);
				nWaitLable.gameObject.SetActive(true);
				nEnterBattleBt.gameObject.SetActive(false);
				break;
            default:
                break;
        }
    }

}
