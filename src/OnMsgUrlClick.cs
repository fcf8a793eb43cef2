/*
 * Handles clicks on links inside a chat label. The link under the last UICamera hit is split on
 * '_', and the first part chooses the action: player info, item details, team dungeon floor panel,
 * item tips, a named UI panel, or a dungeon entry looked up by type. Labels only receive clicks
 * when their collider is enabled.
 */
using UnityEngine;

public class OnMsgUrlClick : MonoBehaviour {

    void OnClick()
    {
        UILabel label = GetComponent<UILabel>();
        if (label != null)
        {
            string url = label.GetUrlAtPosition(UICamera.lastHit.point);

            if (!string.IsNullOrEmpty(url))
            {
                // For example, "player_123" gives ["player", "123"], which requests info for
                // player 123 unless that is the local player.
                string[] arr = url.Split('_');
                if (arr[0] == "player")
                { 
                    //点击玩家
                    long id = long.Parse(arr[1]);
                    if (id!=PlayerManager.me.id)
                    {
                        PlayerManager.instance.ReqOtherPlayerInfo(id);
                    }
                }
                else if (arr[0] == "item")
                {
                    //点击道具
                    ItemManager.instance.GetChatItem(int.Parse(arr[1]));
                }
                else if (arr[0] == "team2")
                {
                    //点击进入组队副本，送出GroupId，floorIndex
                    UIManager.instance.ShowUIPanel("UI/Prefab/Dungeons/FloorPanel", true, "4_" + arr[1] + "_" + arr[2], 83, null, 100);
                }
                else if (arr[0] == "itemcfg")
                {
                    //按需求，点击装备或道具显示Tips信息
                    NewNormalTips nTips = UIManager.instance.CreateTips();
                    nTips.ShowTips(int.Parse(arr[1]));
                }
                else if (arr[0] == "ui")
                { 
                    // "ui_Path" opens panel Path with an empty parameter, and "ui_Path_x" passes
                    // x. A bare "ui" does nothing.
                    if (arr.Length>1)
                    {
                        UIManager.instance.ShowUIPanel(arr[1], true, arr.Length <= 2 ? string.Empty : arr[2]);
                    }
                }
                else if (arr[0] == "scene")
                {   //对照场景表，跳转副本
                    // Dungeon links work only outside a dungeon. The second part is the dungeon
                    // type, which is mapped to a panel and a parameter; if the type has no panel,
                    // or the player is already in a dungeon, a numbered tip is shown instead.
                    if (!DungeonManager.instance.IsAtDungeon)
                    {
                       Config.SceneTemplate sceneCfg= MapSceneManager.instance.getMapInfo(int.Parse(arr[1]));

                       int dungeonType = int.Parse(arr[1]);
                        string panelName=string.Empty;
                        string panelCustomParam=string.Empty;

                        if (DungeonManager.instance.GetUIFunType(dungeonType, out panelName, out panelCustomParam))
                        {
                            UIManager.instance.ShowUIPanel(panelName, true, panelCustomParam);
                        }
                        else 
                        {
 
                            TipsManager.ShowTip(311);
                        }

                    }
                    else
                    {
                        TipsManager.ShowTip(2361);
                    }
                }
            }
        }
    }

}
