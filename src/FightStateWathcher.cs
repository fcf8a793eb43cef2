/*
 * Each second, starting one second after Start, reads FightManager.LastFightTime and sets
 * IsFightingState to whether less than 10000 has passed on CurServerTime since then.
 */
using UnityEngine;


/// <summary>
/// 战斗状态监听器          判断十秒内无任何动作 则为 非战斗状态
/// </summary>
public class FightStateWathcher : MonoBehaviour
{
    long LastATKTime;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("StateChecker", 1, 1);
    }

    /// <summary>
    /// 保证十秒内无动作是否为非战斗状态
    /// </summary>
    private void StateChecker()
    {
        LastATKTime = ManagerTemplate<FightManager>.instance.LastFightTime;
        // long.MaxValue means no fight time has been recorded, and the state is left as it is.
        if (LastATKTime == long.MaxValue)
        {
            return;
        }

        long dtime = ManagerTemplate<TimeManager>.instance.CurServerTime() - LastATKTime;
        bool isFighting = dtime < 10000;
        // The state is written only when it changes.
        if (isFighting != ManagerTemplate<FightManager>.instance.IsFightingState)
        {
            ManagerTemplate<FightManager>.instance.IsFightingState = isFighting;
        }

    }

}
