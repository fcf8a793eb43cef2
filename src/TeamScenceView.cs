/*
 * Drives the heads-up rows for a team dungeon from DungeonManager's nDungeonTeamStateResp. Slot 0
 * counts down to the earlier of the end time and the wave deadline, and slot 1 counts down to the
 * next wave. Slot 2 shows the remaining monsters as max minus current, and slot 3 shows the wave
 * number over the wave count. UpdateTime maps its index argument to the slot it writes.
 */
using System;


public class TeamScenceView : DungeonSceneBase
{
    private Int32 mAllGuaiNum;
    private Int32 mCurGuaiNum;

    private Int32 mDp = 10;

    protected override void UpdateData()
    {
        if (ManagerTemplate<DungeonManager>.instance.nDungeonTeamStateResp != null)
        {
            long end_time = ManagerTemplate<DungeonManager>.instance.nDungeonTeamStateResp.end_time;
            long wave_time = ManagerTemplate<DungeonManager>.instance.nDungeonTeamStateResp.wave_time;

            long tt = 0;

            long tm = 0;

            // Uses whichever deadline comes first when both are set. For example, end 1000 and
            // wave 800 give 800. If only one is positive, that one is used. If neither is, tm
            // stays 0, the difference is negative and slot 0 is not rewritten.
            if (end_time > 0 && wave_time >0)
            {
                tm = end_time < wave_time ? end_time : wave_time;
            }
            else if(end_time >0)
            {
                tm = end_time;
            }
            else if (wave_time >0)
            { 
                tm = wave_time;
            }

            tt = tm - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            UpdateTime(tt, 1);

            long nextWaveTime = ManagerTemplate<DungeonManager>.instance.nDungeonTeamStateResp.next_wave_time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            UpdateTime(nextWaveTime, 2);

        }

        mAllGuaiNum = ManagerTemplate<DungeonManager>.instance.allMaxMonNum;
        mCurGuaiNum = ManagerTemplate<DungeonManager>.instance.allCurMonNum;
        string color = "[ff0000]";
        if (mAllGuaiNum == mCurGuaiNum)
        {
            color = "[00ff00]";
        }
        string strTemp = "[f9d5a1]剩余怪物 : [-]";
        strTemp += (color + (mAllGuaiNum - mCurGuaiNum).ToString() + "/" + mAllGuaiNum.ToString());
        SetTimeBoCiEx(2, strTemp);

        if (ManagerTemplate<DungeonManager>.instance.nDungeonTeamStateResp!=null)
        {
            strTemp = "[f9d5a1]当前波次 : [-]";
            string waveColor = "[ff0000]";
            int curWave = ManagerTemplate<DungeonManager>.instance.nDungeonTeamStateResp.wave;
            int maxWave = ManagerTemplate<DungeonManager>.instance.nDungeonTeamStateResp.wave_count;
            // The wave row turns green once the current wave reaches or passes the count.
            if (curWave >= maxWave)
            {
                waveColor = "[00ff00]";
            }
            strTemp += (waveColor + curWave + "/" + maxWave);
            SetTimeBoCiEx(3, strTemp);
        }
    }

    /// <summary>
    /// 刷新开启时间
    /// </summary>
    /// <param name="timeTemp"></param>
    private void UpdateTime(long timeTemp, int index)
    {
        // Non-positive values write nothing, so the row keeps its previous text. The digits are
        // zero-padded to two places. For example, 3661 seconds gives "01:01:01".
        if (timeTemp > 0)
        {
            long s = (timeTemp) % 60;
            long m = ((timeTemp) / 60) % 60;
            long h = (timeTemp) / 3600;

            string n1 = "";
            string n2 = "";
            string n3 = "";
            if (s < 10)
            {
                n1 = "0";
            }
            n1 += s.ToString();
            if (m < 10)
            {
                n2 = "0";
            }
            n2 += m.ToString();
            if (h < 10)
            {
                n3 = "0";
            }
            n3 += h.ToString();
            string color = "[ff0000]";
            if (timeTemp > 30)
            {
                color = "[00ff00]";
            }
            else
            {
                if (mDp-- < 0)
                {
                    mDp = 10;
                }
            }

            string strTemp = string.Empty;
            
            // Index 1 writes the overall countdown to slot 0 and index 2 writes the next-wave time
            // to slot 1. Any other index formats the time but writes nothing.
            if (index == 1)
            {
                strTemp += "[f9d5a1]倒计时间  : [-]";
                strTemp += (color + n3 + ":" + n2 + ":" + n1);
                SetTimeBoCiEx(0, strTemp);
            }
            else if (index == 2)
            {
                strTemp += "[f9d5a1]下波时间  : [-]";
                strTemp += (color + n3 + ":" + n2 + ":" + n1);
                SetTimeBoCiEx(1, strTemp);
            }
            
        }
    }
}
