/*
 * Builds plain display text and clickable chat markup for players, items, scenes, UI links and
 * team dungeons. Links take the form [url=kind_id] around underlined, coloured text. Item and
 * scene names come from the config managers, with fallback text that contains the id when the
 * config is missing. GetTipsInfo fills numbered "#n" placeholders from its arguments.
 */
using PrireLin.Managers;
using System;

public class TipsUtil
{
    public static string GetPlayerTips(NetProtocol.PlayerSnapshot playerSnapshot)
    {
        return playerSnapshot.name;
    }

    public static string GetPlayerChat(NetProtocol.PlayerSnapshot playerSnapshot)
    {
        // For example, id 42 named "A" gives "[url=player_42][u][00f5ff]A[-][/u][/url]".
        return "[url=player_" + playerSnapshot.id + "][u][00f5ff]" + playerSnapshot.name + "[-][/u][/url]";
    }

    public static string GetItemTips(NetProtocol.ItemSnapshot itemSnapshot)
    {
        return TipsUtil.GetItemText(itemSnapshot);
    }

    public static string GetItemChat(NetProtocol.ItemSnapshot itemSnapshot)
    {
        return "[url=item_" + itemSnapshot.item_id + "][u]" + TipsUtil.GetItemText(itemSnapshot) + "[/u][/url]";
    }

    private static string GetItemText(NetProtocol.ItemSnapshot itemSnapshot)
    {
        Config.Goodscfg goodsCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(itemSnapshot.item_type_id);
        string result;
        if (goodsCfg == null)
        {
            result = "没有物品[" + itemSnapshot.item_type_id + "]";
        }
        else
        {
            string text = goodsCfg.goodsName;
            // When the name contains '[', its first 8 characters are taken as a leading colour tag
            // and repeated after the name, so the level suffix shares the colour. Substring
            // requires such a name to have at least 8 characters.
            string colorTag = (goodsCfg.goodsName.IndexOf("[") != -1) ? goodsCfg.goodsName.Substring(0, 8) : string.Empty;
            text = text + colorTag + "(lv" + goodsCfg.level + ")";
            // Types 1 and 11 show a strengthening level above 0; for example, level 30 with +5
            // ends in "(lv30)+5".
            switch (goodsCfg.type)
            {
                case 1:
                case 11:
                    if (itemSnapshot.item_streng > 0)
                    {
                        text = text + "+" + itemSnapshot.item_streng;
                    }
                    break;
            }
            // The closing tag ends the colour opened by the name.
            text += "[-]";
            result = text;
        }
        return result;
    }

    public static string GetSceneTips(int sceneID)
    {
        Config.SceneTemplate mapInfo = ManagerTemplate<MapSceneManager>.instance.getMapInfo(sceneID);
        string result;
        if (mapInfo == null)
        {
            result = "没有场景[" + sceneID + "]";
        }
        else
        {
            result = mapInfo.sceneName;
        }
        return result;
    }

    public static string GetSceneChat(int sceneID)
    {
        return "[url=scene_" + sceneID + "][u][00ff00]" + TipsUtil.GetSceneTips(sceneID) + "[-][/u][/url]";
    }

    /// <summary>
    /// With no args, msg is returned unchanged, including any placeholders.
    /// </summary>
    public static string GetTipsInfo(string msg, params string[] args)
    {
        string result;
        if (args.Length > 0)
        {
            // Only one digit follows '#', and "#1" maps to args[0]; for example, "Got #1 x#2" with
            // {"Gem","3"} becomes "Got Gem x3", and "#12" reads as "#1" followed by "2".
            result = System.Text.RegularExpressions.Regex.Replace(msg, @"#\d", delegate(System.Text.RegularExpressions.Match match)
            {
                int index = int.Parse(match.Groups[0].Value.Substring(1));
                return args[index - 1];
            });
        }
        else
        {
            result = msg;
        }
        return result;
    }

    /// <summary>
    /// The link id joins url and funcId with an underscore.
    /// </summary>
    public static string GetUIViewTips(string msg, Config.UiUrl urlList)
    {
        return string.Concat(new object[]
		{
			"[url=ui_",
			urlList.url,
            "_",
            urlList.funcId,
			"][u][00ff00]",
			msg,
			"[-][/u][/url]"
		});
    }

    /// <summary>
    /// The link carries the boss id and team2_id, while the visible text is fixed.
    /// </summary>
    public static string GetTeam2Tips(NetProtocol.Team2Snapshot data)
    {
        string title = ManagerTemplate<DungeonManager>.instance.getTeamBossCfg(data.id).name;
        return string.Concat(new object[]
		{
			"[url=team2_",
			data.id,
            "_",
			data.team2_id,
			"][u][00ff00]进入副本[-][/u][/url]"
		});
    }
}
