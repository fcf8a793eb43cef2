/*
 * Drives the heads-up rows for a wave-based dungeon. UpdateData writes the countdown to slot 0,
 * the remaining monsters to slot 1 and the wave as current/max to slot 2. The wave row turns green
 * when current equals max. A label click asks the server for the next wave with protocol 32069. It
 * then shows a warning about the coming wave only if few enough monsters are left, compared with
 * the limit in the dungeon's config. That check reads the monster counts cached by the most recent
 * UpdateData, not fresh values.
 */
using System;
using PrireLin.Managers;

public class JueJinView : DungeonSceneBase
{
    private Int32 mAllGuaiNum;
    private Int32 mCurGuaiNum;

    private Int32 mDp = 10;

    protected override void OnEnableView()
    {
    }

    protected override void OnDisableView()
    {
    }

    protected override void ClickLab(string name)
    {
        // Any label click calls the next wave, but only while cur < max. Nothing happens while
        // nDungeonWaveInfoResp is null.
        if (ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp != null &&
            ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp.cur < 
            ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp.max)
        {
            // The request goes out before the monster check, so it is sent even when no warning
            // follows.
            ProtocolManager.instance.SendMessage(32069, null);
            if (isCanGetNextMonster())
            {
                // The warning names cur+1, the wave after the one currently held in
                // nDungeonWaveInfoResp.
                SetExContent("第" + (ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp.cur + 1) + "波怪兽来袭，请做好准备");
            }

        }
    }

    protected override void UpdateData()
    {
        if (ManagerTemplate<DungeonManager>.instance.nStateTimeResp != null)
        {
            long Temp = ManagerTemplate<DungeonManager>.instance.GetFinishTime() - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            UpdateTime(Temp);
        }

        // These cached fields are also read by isCanGetNextMonster, so a click before the first
        // UpdateData sees both as 0.
        mAllGuaiNum = ManagerTemplate<DungeonManager>.instance.allMaxMonNum;
        mCurGuaiNum = ManagerTemplate<DungeonManager>.instance.allCurMonNum;
        string color = "[ff0000]";
        if (mAllGuaiNum == mCurGuaiNum)
        {
            color = "[00ff00]";
        }
        string strTemp = "[f9d5a1]剩余怪物 : [-]";
        strTemp += (color + (mAllGuaiNum - mCurGuaiNum).ToString() + "/" + mAllGuaiNum.ToString());
        SetTimeBoCiEx(1, strTemp);

        if (ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp != null)
        {
            string waveColor = "[ff0000]";
            
            if (ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp.cur == ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp.max)
            {
                waveColor = "[00ff00]";
            }

            string WaveStr = "[f9d5a1]当前波次 : " + waveColor + ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp.cur.ToString() + "/" + ManagerTemplate<DungeonManager>.instance.nDungeonWaveInfoResp.max.ToString();
            SetTimeBoCiEx(2, WaveStr);
        }
    }

    /// <summary>
    /// The dungeon is taken from GuildManager's mDGSSR.dungeon_id. The result is true only when
    /// remaining monsters fall below the config's monLimit. For example, 30 max and 25 current
    /// leave 5, which is below a limit of 10, so the result is true. A missing state or config
    /// gives false.
    /// </summary>
    private bool isCanGetNextMonster()
    {
        bool canGet = false;
        if (ManagerTemplate<GuildManager>.instance.mDGSSR != null)
        {
            var tempCG = ManagerTemplate<DungeonManager>.instance.GetDungeonData(ManagerTemplate<GuildManager>.instance.mDGSSR.dungeon_id);
            if (tempCG != null)
            {
                if (mAllGuaiNum - mCurGuaiNum < tempCG.monLimit)
                {
                    canGet = true;
                }
            }
        }
        return canGet;
    }
    /// <summary>
    /// 刷新开启时间
    /// </summary>
    /// <param name="timeTemp"></param>
    private void UpdateTime(long timeTemp)
    {
        // Same hh:mm:ss split as elsewhere. For example, 95 seconds shows "00:01:35" in red, since
        // that is not more than 30. A value of 0 or less leaves slot 0 unchanged.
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
            string strTemp = "[f9d5a1]倒计时间 : [-]";
            strTemp += (color + n3 + ":" + n2 + ":" + n1);
            SetTimeBoCiEx(0, strTemp);
        }
    }
}
