/*
 * Panel showing the current map with a navigation menu of NPCs, monster areas and transfer points,
 * plus buttons for the world map, nearby players and changing map line. _RefreshPanel asks
 * NaviMenu to build three base menus sized from the scene lists, and OnBuildNaviMenuFinish then
 * titles them and fills each entry with a name, type and target point. The fill methods fetch the
 * scene lists again and index the built entries by position, so the lists must still match the
 * counts used for the build. The change-line button shows or hides a list of outdoor lines for the
 * current chapter.
 */
using System.Collections.Generic;
using PrireLin.Managers;
using UnityEngine;
using Config;
using GameMessage;

public class MapNavigatePanel : Panel
{
    public MyPlaceMap CurrentMap;
    public UIButton btnClose;
    public UIButton btnChangeLine;
    public UIButton btnWorldMap;
    public UIButton btnFriend;

    public MapInfoContainer NaviInfo;
    /// <summary>
    /// Shown and hidden by the change-line button, and refilled each time it is shown.
    /// </summary>
    public MapLineListView LinesListView;

    /// <summary>
    /// 目标菜单，预设是一个NPC菜单，一个敌人菜单，一个传送点菜单
    /// </summary>
    public MenuContainer NaviMenu;

    public UILabel mapName;
    /// <summary>
    /// Adds OnBuildNaviMenuFinish with +=; _RefreshPanel later assigns it with =, replacing this
    /// and any other subscriber.
    /// </summary>
    protected override void _FirstInit()
    {
        Pool.GetComponent<UIEventListener>(btnChangeLine).onClick = OnClickbtnChangeLine;

        Pool.GetComponent<UIEventListener>(btnWorldMap).onClick = OnClickbtnWorldMap;

        Pool.GetComponent<UIEventListener>(btnFriend).onClick = OnClickbtnFriend;
        NaviMenu.OnBuildFinish += OnBuildNaviMenuFinish;
    }
    
    /// <summary>
    /// Opens the world map and passes a CloseParam naming this panel's prefab path along with the
    /// request.
    /// </summary>
    void OnClickbtnWorldMap(GameObject go)
    {
        var closeparam = new CloseParam();
        closeparam.name = "UI/Prefab/MapNavi/MapNaviPanel";
        UIManager.instance.ShowUIPanel(ResConfig.WORLD_MAP,closeParam:closeparam);
    }

    /// <summary>
    /// Sends the notification by name through the shared facade; this panel does not handle it
    /// itself.
    /// </summary>
    void OnClickbtnFriend(GameObject go)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification("PARTY_SHOW_NEAR_PLAYER_PANEL");
    }

    /// <summary>
    /// Does nothing when the list view is missing, DungeonManager's mOLIR is null or the map line
    /// number is 0; otherwise a visible list is hidden, and a hidden list is shown and refilled.
    /// </summary>
    void OnClickbtnChangeLine(GameObject go)
    {
        if (LinesListView == null)
        {
            return;
        }
        if (DungeonManager.instance.mOLIR == null)
        {
            return;
        }
        if (TownModule.GetMapLineName() == 0)
            return;

        if (LinesListView.gameObject.activeInHierarchy == true)
        {
            LinesListView.gameObject.SetActive(false);
            return;
        }
        if (LinesListView.gameObject.activeInHierarchy == false)
        {
            LinesListView.gameObject.SetActive(true);
        }

        string id_name = string.Empty, id_value = string.Empty;
        DungeonManager.instance.GetUIFunType((int)MapSceneManager.curMapID, out id_name, out id_value);
        // The part of id_value before the first '#' is parsed as the chapter, e.g. "3#7" gives 3;
        // int.Parse throws if that part isn't a number, which includes an empty id_value.
        string chapter = id_value.Split(new char[]{ '#' })[0];
        DaltaVo.LogError(id_value + "  chapter    " + chapter);
        LinesListView.FillLinesList(DungeonManager.instance.getOutdoorLine(int.Parse(chapter)));
    }
    void _close()
    {
        // The mediator treats this notification as a toggle, so it closes the panel while it is
        // open.
        PureMVC.Patterns.Facade.Instance.SendNotification(MapNavigateNotes.MAPNANI_SHOW_PANEL);
    }

    protected override void _Init()
    {

    }

    /// <summary>
    /// Base menu order is NPC, monster, transfer, and OnBuildNaviMenuFinish relies on indices 0, 1
    /// and 2 in that order.
    /// </summary>
    public override void _RefreshPanel()
    {
        this.CurrentMap.InitMap();
        long scene_id = MapSceneManager.instance.getCurMapInfo().sceneId;
        {
            List<MapSceneManager.NPCMapInfo> scene_npc_list = MapSceneManager.instance.getSceneNPClist(scene_id);
            List<Config.SceneMon> scene_mon_list = MapSceneManager.instance.getSceneMonList(scene_id);
            List<Config.TransferTemplate> scene_transform_list = MapSceneManager.instance.getCurTransformInfo();
            // Plain assignment leaves OnBuildNaviMenuFinish as the only handler, so refreshing
            // again does not register it twice.
            NaviMenu.OnBuildFinish = OnBuildNaviMenuFinish;
            NaviMenu.Build(
                    new MenuProperty()
                    {
                        basemenunum = 3,
                        secondMenuNumList = new List<int>() { scene_npc_list.Count, scene_mon_list.Count, scene_transform_list.Count }
                    }
                );
            // The line button and the suffix appear only for a positive line number, e.g. 2 gives
            // "(2线)".
            btnChangeLine.gameObject.SetActive(TownModule.GetMapLineName() > 0);
            string lineName = (TownModule.GetMapLineName() <= 0) ? string.Empty : "(" + TownModule.GetMapLineName() + "线)";
            mapName.text = "当前地图：" + MapSceneManager.instance.getCurMapInfo().sceneName + lineName;
        }

    }
    /// <summary>
    /// Called when NaviMenu.Build finishes; basemenulist and secondmenudic entries 0, 1 and 2 hold
    /// the NPC, monster and transfer items created from the counts in _RefreshPanel.
    /// </summary>
    void OnBuildNaviMenuFinish(GameObject go)
    {
        DaltaVo.Log("------ OnBuildNaviMenuFinish ------");
        NaviMenu.basemenulist[0].UpdateMenuTitle("NPC");
        NaviMenu.basemenulist[1].UpdateMenuTitle(OTManager.instance.GetOT("MAPNAVI_TITLE_1"));
        NaviMenu.basemenulist[2].UpdateMenuTitle(OTManager.instance.GetOT("MAPNAVI_TITLE_2"));

        List<MenuUnit> unitlist1 = NaviMenu.secondmenudic[0];
        ShowNPCUnit(unitlist1);

        List<MenuUnit> unitlist2 = NaviMenu.secondmenudic[1];
        ShowMonUnit(unitlist2);

        List<MenuUnit> unitlist3 = NaviMenu.secondmenudic[2];
        ShowTransformUnit(unitlist3);
    }

    /// <summary>
    /// 显示Npc菜单
    /// </summary>
    /// <param name="menulist"></param>
    void ShowNPCUnit(List<MenuUnit> menulist)
    {

        // menulist[i] throws if this list is longer than the built entries, which holds only while
        // the scene data is unchanged since Build.
        long scene_id = MapSceneManager.instance.getCurMapInfo().sceneId;
        List<MapSceneManager.NPCMapInfo> scene_npc_list = MapSceneManager.instance.getSceneNPClist(scene_id);

        for (int i = 0; i < scene_npc_list.Count; i++)
        {
            MapMenuUnit menu_unit = menulist[i] as MapMenuUnit;
            // The target point is the NPC's position; the unit also stores the NPC doc id and the
            // NPC type.
            menu_unit.targetNode.x = scene_npc_list[i].position.pos.x;
            menu_unit.targetNode.y = scene_npc_list[i].position.pos.y;
            menu_unit.UpdateMenuTitle(scene_npc_list[i].cfg.npcName);

            menu_unit.NPCID = scene_npc_list[i].cfg.npcDocId;
            menu_unit.unitType = MapMenuUnit.UnitType.NPC;
        }
    }


    /// <summary>
    /// 显示怪物菜单
    /// </summary>
    /// <param name="menulist"></param>
    public void ShowMonUnit(List<MenuUnit> menulist)
    {
        long scene_id = MapSceneManager.instance.getCurMapInfo().sceneId;
        List<Config.SceneMon> scene_mon_list = MapSceneManager.instance.getSceneMonList(scene_id);

        for (int i = 0; i < scene_mon_list.Count; i++)
        {
            MapMenuUnit menu_unit = menulist[i] as MapMenuUnit;
            // Target is the middle of the spawn area: e.g. lt (2,10) and rd (6,4) give width 4,
            // height 6 and a Rect at (2,4), so x = 4 and y = yMax 10 - 3 = 7.
            float width = Mathf.Abs(scene_mon_list[i].range.lt.x - scene_mon_list[i].range.rd.x);
            float height = Mathf.Abs(scene_mon_list[i].range.lt.y - scene_mon_list[i].range.rd.y);

            Rect range = new Rect(scene_mon_list[i].range.lt.x,scene_mon_list[i].range.rd.y,width,height);
            
            menu_unit.targetNode.x = range.center.x;
            menu_unit.targetNode.y = range.yMax - 0.5f * height;
            menu_unit.UpdateMenuTitle(scene_mon_list[i].monname);

            menu_unit.unitType = MapMenuUnit.UnitType.Monster;
        }
    }

    /// <summary>
    /// 显示传送菜单
    /// </summary>
    /// <param name="menulist"></param>
    public void ShowTransformUnit(List<MenuUnit> menulist)
    {
        List<Config.TransferTemplate> scene_transfer_list = MapSceneManager.instance.getCurTransformInfo();
        for (int i = 0; i < scene_transfer_list.Count; i++)
        {
            MapMenuUnit menu_unit = menulist[i] as MapMenuUnit;

            float width = Mathf.Abs(scene_transfer_list[i].currentRange.lt.x - scene_transfer_list[i].currentRange.rd.x);
            float height = Mathf.Abs(scene_transfer_list[i].currentRange.lt.y - scene_transfer_list[i].currentRange.rd.y);

            // Same centering as the monster case, taken from the transfer point's currentRange.
            Rect range = new Rect(scene_transfer_list[i].currentRange.lt.x, scene_transfer_list[i].currentRange.rd.y, width, height);
            menu_unit.targetNode.x = range.center.x;
            menu_unit.targetNode.y = range.yMax - 0.5f * height;
            menu_unit.UpdateMenuTitle(scene_transfer_list[i].sceneName);
            menu_unit.unitType = MapMenuUnit.UnitType.Transport;
        }
    }
    protected override void _Dispose()
    {

    }
}
