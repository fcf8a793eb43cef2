/// <summary>
/// Fills the guild-boss dungeon heads-up rows. Slot 0 shows progress as the number of boss_list
/// entries with is_finish equal to 1 over the list length, for example "2/5". When bossDungeonResp
/// is null, that row shows only its label. Slot 1 shows the remaining count from getBossExCount(3).
/// A negative count adds an updating notice but still prints the number after it. Slot 2 shows the
/// time left before finishTimeResp.time as hh:mm:ss. The countdown is red at 30 seconds or fewer
/// and is not rewritten once the time left reaches 0.
/// </summary>
public class GuildBossScenceView : DungeonSceneBase
{

    protected override void UpdateData()
    {
        string strTemp;

        strTemp = "[f9d5a1]当前进度 : [-]";

        if (ManagerTemplate<GuildManager>.instance.bossDungeonResp != null)
        {
            int maxBoss = ManagerTemplate<GuildManager>.instance.bossDungeonResp.boss_list.Length;
            int curNUM = 0;
            
            for (int i = 0; i < ManagerTemplate<GuildManager>.instance.bossDungeonResp.boss_list.Length; i++)
            {
                if (ManagerTemplate<GuildManager>.instance.bossDungeonResp.boss_list[i].is_finish == 1)
                {
                    curNUM++;
                }
            }
            strTemp += "[00ff00]" + curNUM + "/" + maxBoss+ "[-]";
        }

        SetTimeBoCiEx(0, strTemp);

        strTemp = "[f9d5a1]剩余BOSS : [-]";
        int NUMEX = ManagerTemplate<DungeonManager>.instance.getBossExCount(3);
        if (NUMEX < 0)
        {
            strTemp += "更新中...";
        }
        strTemp += "[ff0000]" + NUMEX.ToString() + "[-]";

        SetTimeBoCiEx(1, strTemp);



        if (ManagerTemplate<GuildManager>.instance.finishTimeResp != null)
        {
            long Temp = ManagerTemplate<GuildManager>.instance.finishTimeResp.time - ManagerTemplate<TimeManager>.instance.CurServerTimeSec();
            UpdateTime(Temp, 2);
        }

    }

    private void UpdateTime(long timeTemp, int Index)
    {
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
            string strTemp = "[f9d5a1]倒计时间 : [-]";
            strTemp += (color + n3 + ":" + n2 + ":" + n1);
            SetTimeBoCiEx(Index, strTemp);
        }
    }
}
