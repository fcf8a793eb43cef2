/*
 * Fills the guild dungeon info panel for a given level: boss name, base and extra rewards, boss
 * picture, and the daily opening hours.
 */
using UnityEngine;
using PrireLin.Managers;
public class GuildDungeonPanel : MonoBehaviour
{
    public UILabel nBossName;
    public UILabel nPlayGameStr;
    public UILabel nPlayExStr;
    public UITexture nBossStr;
    public UILabel nDungeonTimeLabe;

    void Start()
    {

    }

    public void init(int level)
    {
        Config.GuildDungeon data = ManagerTemplate<GuildManager>.instance.getGuildDungeon(level);

        nBossName.text = data.bossName;
        nPlayGameStr.text = "[00ff00]" + data.baseReward + "[-] [feffb6]帮贡[-]";
        nPlayExStr.text = "[00ff00]" + data.extraReward + "[-] [feffb6]帮贡*参与人数[-]";

        // The texture path is built from the config's bossStr and loaded through Resources.Load.
        string bossstr = "UI/Texture/Login/" + data.bossStr;

        UnityEngine.Texture iconT = Resources.Load(bossstr) as Texture;

        nBossStr.mainTexture = iconT;
        int startHour = 0;
        int endHour = 0;

        // The hours come from DungeonManager for id 9. The label is green while that id is open
        // now and red otherwise.
        ManagerTemplate<DungeonManager>.instance.GetOpenBossHomeTime(9,out startHour,out endHour);
        string colorStr = "[ff0000]";
        if(ManagerTemplate<DungeonManager>.instance.IsOpenBossHome(9))
        {
            colorStr = "[00ff00]";
        }
        nDungeonTimeLabe.text = colorStr + "*每天" + GuildHallPanel.GetTimeStr(startHour) + "-" + GuildHallPanel.GetTimeStr(endHour) + "开启";
    }
}
