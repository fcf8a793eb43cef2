/*
 * Plays a scripted two-sided fight whose winner the caller fixes in advance. StartFight loads both
 * TurnBasedPlayerView instances, then timed Invoke calls run WaitToShow after 0.5 s, WaitToStart 1
 * s later, and FightOver totalFightTime + 2 s after that. WaitToStart works out how much HP each
 * side loses from the two power values. It splits that total into per-action damage lists by
 * career and hands them to the two TurnBasedFightControl objects. JumpToOver skips the animation
 * by writing the final HP directly, and FightOver hides both views and dispatches
 * TURN_BASED_FIGHT_OVER.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using NetProtocol;
using PrireLin.Managers;

public class TurnBasedFightView : MonoBehaviour {
    public TurnBasedPlayerView MyPlayerView;
    public TurnBasedPlayerView TargetPlayerView;

    public GameObject EffectPlace;
    public GameObject CountDownEffect;

    public TurnBasedFightControl MyFightContrl;
    public TurnBasedFightControl TargetFightContrl;

    /// <summary>
    /// Local positions captured in Start. A zero value counts as not captured, so Reset and
    /// WaitToShow leave that view where it is.
    /// </summary>
    Vector3 OriginalMyPos = Vector3.zero;
    Vector3 OriginalTargetPos = Vector3.zero;

    /// <summary>
    /// Opponent data for the current fight; WaitToStart, JumpToOver and GetFightTotalTime read its
    /// power and hp_lim.
    /// </summary>
    PlayerAllInfo CurTargetInfo;
    bool IsTargetWin = false;
    /// <summary>
    /// HP the winner loses, set in WaitToStart. JumpToOver subtracts it from the winner's hp_lim to
    /// show the same end state the animation reaches.
    /// </summary>
    int WinnerHurtHPValue = 0;

    /// <summary>
    /// Fight length in seconds. WaitToStart replaces it with GetFightTotalTime before
    /// GetActionCount reads it, so that order must hold.
    /// </summary>
    float totalFightTime = 6f;

    void Start() {
        OriginalMyPos = MyPlayerView.transform.localPosition;
        OriginalTargetPos = TargetPlayerView.transform.localPosition; 
    }
    /// <summary>
    /// Skips to the result: both controllers stop, the loser's HP is set to 0 and the winner's to
    /// hp_lim minus WinnerHurtHPValue, then FightOver runs 0.5 s later. WinnerHurtHPValue only
    /// holds this fight's value once WaitToStart has run.
    /// </summary>
    private void JumpToOver(GameObject go) {
        ResetFight();

        if (IsTargetWin) {
            TargetPlayerView.SetHP(CurTargetInfo.hp_lim - WinnerHurtHPValue);
            MyPlayerView.SetHP(0);
        } else {
            MyPlayerView.SetHP(PlayerManager.me.hp_lim - WinnerHurtHPValue);
            TargetPlayerView.SetHP(0);
        }

        Invoke("FightOver", 0.5f);
    }

    void ResetFight() {
        MyFightContrl.Reset();
        TargetFightContrl.Reset();
    }

    /// <summary>
    /// CancelInvoke drops any pending WaitToShow, WaitToStart or FightOver call, so an early finish
    /// through JumpToOver is not followed by a second FightOver. Each view receives true when its
    /// own side lost.
    /// </summary>
    void FightOver() {
        CancelInvoke();
        MyPlayerView.FightOver(IsTargetWin);
        TargetPlayerView.FightOver(!IsTargetWin);
        EventManager.instance.DispatchEvent(EventManager.instance, "TURN_BASED_FIGHT_OVER");
    }

    /// <summary>
    /// Wraps monster config as a level-100 PlayerAllInfo at full HP with career 900, then starts
    /// the fight in monster mode with the monster's resource ID.
    /// </summary>
    public void StartFight(ExpTemplate monsterData, bool targetWin) {
        PlayerAllInfo playerInfo = new PlayerAllInfo();
        playerInfo.nick_name = monsterData.mon;
        playerInfo.lv = 100;
        playerInfo.hp_lim = monsterData.hp;
        playerInfo.hp = monsterData.hp;
        playerInfo.power = monsterData.power;
        playerInfo.career = 900; //诡道

        StartFight(playerInfo, targetWin, true, monsterData.resource);
    }

    //目标信息，输赢，是否是怪物，怪物资源ID
    public void StartFight(PlayerAllInfo targetInfo, bool targetWin, bool isMonster = false, string monsterResID = "") {
        // The views are reset before Init so that parts and effects from the previous fight are
        // hidden before the new look loads.
        IsTargetWin = targetWin;
        CurTargetInfo = targetInfo;
        MyPlayerView.Reset();
        TargetPlayerView.Reset();
        MyPlayerView.Init(PlayerManager.me, false);
        TargetPlayerView.Init(targetInfo, isMonster, monsterResID);

        MyPlayerView.gameObject.SetActive(true);
        TargetPlayerView.gameObject.SetActive(true);

        // The views stay wherever Reset left them until WaitToShow runs.
        Invoke("WaitToShow", 0.5f);
    }

    void WaitToShow() {
        if(OriginalMyPos != Vector3.zero)
            MyPlayerView.transform.localPosition = OriginalMyPos;

        if (OriginalTargetPos != Vector3.zero)
            TargetPlayerView.transform.localPosition = OriginalTargetPos;

        Invoke("WaitToStart", 1f);
    }

    /// <summary>
    /// Sets each side's total damage, the fight length and the action counts, then builds action
    /// lists for both controllers and schedules FightOver.
    /// </summary>
    void WaitToStart() {
        //属性压制系数
        int maxPower = Mathf.Max(PlayerManager.me.power, CurTargetInfo.power);
        int minPower = Mathf.Min(PlayerManager.me.power, CurTargetInfo.power);

        // myTotalHurtValue is the damage my side takes and targetTotalHurtValue the damage the
        // target takes; each one becomes the total of the opposing side's action list.
        int myTotalHurtValue = 0;
        int targetTotalHurtValue = 0;


        // The loser takes damage equal to its full hp_lim, while the winner keeps 5% plus half the
        // power-ratio gap. Example: winner hp_lim 1000 with powers 200 and 100 gives 1 - 100/200 =
        // 0.5, so it keeps 0.5*1000*0.5 + 50 = 300 and takes 700.
        if (IsTargetWin) {
            myTotalHurtValue = PlayerManager.me.hp_lim;

            targetTotalHurtValue = CurTargetInfo.hp_lim - (int)( (1 - minPower*1f / (maxPower * 1f)) * CurTargetInfo.hp_lim * 0.5f + CurTargetInfo.hp_lim * 0.05f );
            WinnerHurtHPValue = targetTotalHurtValue;
        } else {
            targetTotalHurtValue = CurTargetInfo.hp_lim;

            myTotalHurtValue = PlayerManager.me.hp_lim - (int)( (1 - minPower * 1f / (maxPower * 1f)) * PlayerManager.me.hp_lim * 0.5f + PlayerManager.me.hp_lim * 0.05f );
            WinnerHurtHPValue = myTotalHurtValue;
        }

        // This must run before GetActionCount, which reads totalFightTime.
        totalFightTime = GetFightTotalTime();

        // Each side's count depends on both careers. Example: a career-100 attacker against
        // another career gets (6 - 2) / 0.5 = 8 actions in a 6 s fight.
        int myActionCount = GetActionCount(PlayerManager.me.career, CurTargetInfo.career);
        int targetActionCount = GetActionCount(CurTargetInfo.career, PlayerManager.me.career);

        // Hurt counts turn actions into damage units, so total damage divided by the count gives
        // one unit's value; 8 career-100 actions give 20 units.
        int myHurtCount= GetHurtCount(PlayerManager.me.career, myActionCount);
        int targetHurtCount= GetHurtCount(CurTargetInfo.career, targetActionCount);

        // Integer division sets the unit value; GetActionList adds any remainder to the last
        // action.
        int myPerValue = (int)Mathf.Ceil(targetTotalHurtValue / myHurtCount * 1f);
        int targetPerValue = (int)Mathf.Ceil(myTotalHurtValue / targetHurtCount * 1f);

        MyFightContrl.StartFightAction(GetActionList(PlayerManager.me.career, myActionCount, myPerValue, targetTotalHurtValue),CurTargetInfo.career);
        TargetFightContrl.StartFightAction(GetActionList(CurTargetInfo.career, targetActionCount, targetPerValue, myTotalHurtValue),PlayerManager.me.career);

        // The result is reported two seconds after the fight length ends.
        Invoke("FightOver", totalFightTime + 2f);
    }

    /// <summary>
    /// Builds actionCount actions, each with waitCount 3 and the career's skill for its index. It
    /// then adds the leftover to the last action so the list sums to totalValue. Example: total 705
    /// at 35 per unit over 20 units sums to 700, so the last action gets 5 more.
    /// </summary>
    List<TurnBaseFightAction> GetActionList(int releaseCareer, int actionCount, int perActionHurtValue, int totalValue) {
        List<TurnBaseFightAction> actionList = new List<TurnBaseFightAction>();
        long curValue = 0;
        TurnBaseFightAction actionData = null;

        for (int i = 0; i < actionCount; i++) {
            actionData = new TurnBaseFightAction();
            actionData.skillID = GetCareerAutoSkill(releaseCareer, i);

            actionData.hurtValue = GetHurtValue(actionData.skillID, perActionHurtValue);
            actionData.waitCount = 3;

            actionList.Add(actionData);
            curValue += actionData.hurtValue;
        }

        actionData.hurtValue += (totalValue - curValue);
        return actionList;
    }

    /// <summary>
    /// Scales the unit value by skill: 110401 and 130101 count as four units, the other listed
    /// skills as one, and any other ID yields 0.
    /// </summary>
    long GetHurtValue(long skillID,int perValue) {
        long resultValue = 0;

        if (skillID == 110301) {
            resultValue = perValue;
        } else if(skillID == 110401) {
            resultValue = perValue * 4;
        } else if(skillID == 120101) {
            resultValue = perValue;
        } else if (skillID == 150011) {
            resultValue = perValue;
        } else if (skillID == 131301) {
            resultValue = perValue;
        } else if(skillID == 130101) {
            resultValue = perValue * 4;
        }

        return resultValue;
    }

    /// <summary>
    ///  根据释放职业以及攻击计数获得实际的伤害计数
    /// </summary> 
    int GetHurtCount(int releaseCareer, int actionCount) {
        // Careers 100 and 300 alternate one-unit and four-unit skills, so each pair of actions is
        // five units and an odd leftover action adds one; 8 actions give 20 units and 9 give 21.
        // Careers 200 and 900 deal one unit per action.
        int hurtCount = 0;
        if (releaseCareer == 100) { //战士
            hurtCount = (actionCount / 2) * 5 + (actionCount % 2);
        } else if(releaseCareer == 300) { //法师
            hurtCount = (actionCount / 2) * 5 + (actionCount % 2);
        } else if (releaseCareer == 200) { //弓手
            hurtCount = actionCount;
        } else if (releaseCareer == 900) { //诡道
            hurtCount = actionCount;
        }

        return hurtCount;
    }

    /// <summary>
    ///  获取攻击计数
    /// </summary> 
    int GetActionCount(int releaseCareer, int targetCareer) {
        // All four listed careers act every 0.5 s. Career 100 loses 2 s against a different career
        // and 1 s against career 100, so a 6 s fight gives 12 actions for careers 200, 300 and
        // 900.
        int actionCount = 0;

        float action = 0f;
        float dead = 0f;

        if (releaseCareer == 100) { //战士
            action = 0.5f;

            if(targetCareer != 100) {
                dead = 2;
            } else {
                dead = 1;
            }
        } else if (releaseCareer == 200) { //弓手
            action = 0.5f;
        } else if (releaseCareer == 900) { //诡道
            action = 0.5f;
        }else if (releaseCareer == 300) { //法师
            action = 0.5f;
        }

        actionCount = (int)((totalFightTime - dead) / (action * 1f));

        return actionCount;
    }

    /// <summary>
    /// A larger power of at least twice the smaller gives 3 s. Otherwise the length is minPower /
    /// gap, rounded up and clamped to 3..6, and equal powers give 6. Example: 500 and 600 give 500
    /// / 100 = 5 s; 100 and 150 give 2, raised to 3.
    /// </summary>
    float GetFightTotalTime() {
        float time = 6f;

        long myPower = PlayerManager.me.power;
        long targetPower = CurTargetInfo.power;

        long maxPower = myPower > targetPower ? myPower : targetPower;
        long minPower = myPower > targetPower ? targetPower : myPower;
        long powerGap = maxPower - minPower;

        float factor = maxPower / minPower * 1f;

        if (factor >= 2) {
            time = 3f;
        } else {
            time = Mathf.Max(Mathf.Ceil(Mathf.Min(powerGap == 0 ? 6f : minPower / powerGap * 1f,6)),3);
        }

        return time;
    }

    /// <summary>
    /// Careers 100 and 300 alternate two skills by even and odd index, and 200 and 900 each use one
    /// skill. Other careers get 0, which GetHurtValue turns into no damage.
    /// </summary>
    int GetCareerAutoSkill(int career,int index) {
        if (career == 100) { //战士
            if(index % 2 == 0) {
                return 110401;
            } else {
                return 110301;
            }
        }

        if (career == 300) { //法师
            if (index % 2 == 0) {
                return 131301;
            } else {
                return 130101;
            }
        }

        if (career == 200) { //弓手
            return 120101;
        }

        if (career == 900) { //诡道
            return 150011;
        }

        return 0;
    }

    /// <summary>
    /// Hides both views by lifting them 1000 units above their start positions, then stops both
    /// controllers and clears the view parts; WaitToShow later restores the positions.
    /// </summary>
    public void Reset() {
        if(OriginalMyPos != Vector3.zero)
            MyPlayerView.transform.localPosition = OriginalMyPos + Vector3.up * 1000f;

        if (OriginalTargetPos != Vector3.zero)
            TargetPlayerView.transform.localPosition = OriginalTargetPos + Vector3.up * 1000f;

        MyFightContrl.Reset();
        TargetFightContrl.Reset();

        MyPlayerView.Reset();
        TargetPlayerView.Reset();
    }
}
