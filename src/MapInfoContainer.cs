/*
 * Builds a fixed pool of list entries from a template under an NGUI grid, then refills them with
 * the current scene's NPCs, monster areas or transfer points when one of three buttons is clicked.
 * BuildNaviList must run once before any Show method, because those methods read the pooled
 * NaviUnit entries by position. Each Show method first hides every entry and sets its type to
 * None. It then activates one entry per record and copies in its name, target grid node and type.
 * Finally it repositions the grid and defers a scroll view reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.Generic;
using UnityEngine;
using Config;
using PrireLin.Managers;


public class MapInfoContainer : MonoBehaviour
{
    /// <summary>
    /// Prefab that BuildNaviList clones maxInfoLine times; a null template makes BuildNaviList do
    /// nothing.
    /// </summary>
    public GameObject template;
    public UIGrid infogrid;
    public UIScrollView container;
    public enum InfoType
    {
        NPC,
        Monster,
        Spot,
    }
    public InfoType mInfoType;
    /// <summary>
    /// Set after the first successful build so that repeated BuildNaviList calls add no further
    /// entries.
    /// </summary>
    bool isBuilt = false;
    public UIButton btnNPC;
    public UIButton btnMon;
    public UIButton btnTP;
    public UIToggle toggleNPC;

    /// <summary>
    /// Upper bound on pooled entries; each Show method expects its scene list to fit within the
    /// pooled NaviUnit count.
    /// </summary>
    private int maxInfoLine = 100;

    List<GameObject> transformList = new List<GameObject>();

    public int spacing = 80;

    public int padding = 10;
    /// <summary>
    /// Only clones that carry a NaviUnit component are kept here, so its count can be below
    /// maxInfoLine.
    /// </summary>
    List<NaviUnit> naviUnitList = new List<NaviUnit>();

    /// <summary>
    /// Routes each of the three buttons to the matching Show method through the button's
    /// UIEventListener.
    /// </summary>
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnNPC).onClick = OnClickbtnNPC;
        Pool.GetComponent<UIEventListener>(btnMon).onClick = OnClickbtnMon;
        Pool.GetComponent<UIEventListener>(btnTP).onClick = OnClickbtnTP;
    }

    void OnClickbtnNPC(GameObject go)
    {
        ShowNPCUnit();
    }
    void OnClickbtnMon(GameObject go)
    {
        ShowMonUnit();
    }
    void OnClickbtnTP(GameObject go)
    {
        ShowTransformUnit();
    }

    public void BuildNaviList()
    {
        if (template != null && !isBuilt)
        {
            // Clones start inactive; the Show methods activate only as many as they fill.
            for (int i = 0; i < maxInfoLine; i++)
            {
                GameObject go = NGUITools.AddChild(infogrid.gameObject, template);
                NaviUnit unit = go.GetComponent<NaviUnit>();
                if (unit != null)
                {
                    naviUnitList.Add(unit);
                }
                go.SetActive(false);
                infogrid.Reposition();
            }
            isBuilt = true;
        }
    }

   /// <summary>
   /// 显示传送点
   /// </summary>
    public void ShowTransformUnit()
    {
        ResetNaviUnit();
        // Precondition: BuildNaviList has already run, since entries are read from naviUnitList by
        // index.
        List<TransferTemplate> transformlist = ManagerTemplate<MapSceneManager>.instance.getCurTransformInfo();
        for (int i = 0; i < transformlist.Count; ++i)
        {
            naviUnitList[i].gameObject.SetActive(true);
            // The target is the centre of the transfer range box. With lt (10,40) and rd (30,20),
            // width and height are 20 and the Rect starts at (10,20), so x is the centre 20 and y
            // is yMax 40 minus 10, giving 30.
            float width = System.Math.Abs(transformlist[i].currentRange.lt.x - transformlist[i].currentRange.rd.x);
            float height = System.Math.Abs(transformlist[i].currentRange.lt.y - transformlist[i].currentRange.rd.y);
            Rect r = new Rect(transformlist[i].currentRange.lt.x, transformlist[i].currentRange.rd.y, width, height);
            naviUnitList[i].targetNode.x = r.center.x;
            naviUnitList[i].targetNode.y = (float)r.yMax - 0.5f * height;
            naviUnitList[i].UnitInfo.text = transformlist[i].sceneName;
            naviUnitList[i].unitType = NaviUnit.UnitType.Transport;
        }
        infogrid.Reposition();
        // The scroll view reset is deferred through Invoke instead of called directly, so it runs
        // after this method returns and after the grid has been repositioned.
        Invoke("ResetScrollView", 0f);
    }
    /// <summary>
    /// 显示怪物点
    /// </summary>
    public void ShowMonUnit()
    {
        ResetNaviUnit();
        long sceneID = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId;
        // Every monster in the scene list is shown here, unlike the minimap, which filters on
        // showMinimap.
        List<SceneMon> sceneMonlist = ManagerTemplate<MapSceneManager>.instance.getSceneMonList(sceneID);
        for (int i = 0; i < sceneMonlist.Count; ++i)
        {
            naviUnitList[i].gameObject.SetActive(true);
            // Same box-centre calculation as for transfer points, applied to the monster's range.
            float width = System.Math.Abs(sceneMonlist[i].range.lt.x - sceneMonlist[i].range.rd.x);
            float height = System.Math.Abs(sceneMonlist[i].range.lt.y - sceneMonlist[i].range.rd.y);
            Rect r = new Rect(sceneMonlist[i].range.lt.x, sceneMonlist[i].range.rd.y, width, height);
            naviUnitList[i].targetNode.x = r.center.x;
            naviUnitList[i].targetNode.y = (float)r.yMax - 0.5f * height;
            naviUnitList[i].UnitInfo.text = sceneMonlist[i].monname;
            naviUnitList[i].unitType = NaviUnit.UnitType.Monster;
        }
        infogrid.Reposition();
        Invoke("ResetScrollView", 0f);
    }

    /// <summary>
    /// 显示NPC点
    /// </summary>
    public void ShowNPCUnit()
    {
        ResetNaviUnit();
        long sceneID = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId;
        List< MapSceneManager.NPCMapInfo> sceneNPClist = ManagerTemplate<MapSceneManager>.instance.getSceneNPClist(sceneID);
        for (int i = 0; i < sceneNPClist.Count; ++i)
        {
            naviUnitList[i].gameObject.SetActive(true);
            // NPCs use their stored position directly as the target node and also keep npcDocId,
            // which NaviUnit uses to guide to the NPC instead of walking to a node.
            naviUnitList[i].targetNode.x = sceneNPClist[i].position.pos.x;
            naviUnitList[i].targetNode.y =sceneNPClist[i].position.pos.y;
            naviUnitList[i].UnitInfo.text = sceneNPClist[i].cfg.npcName;
            naviUnitList[i].NPCID = sceneNPClist[i].cfg.npcDocId;
            naviUnitList[i].unitType = NaviUnit.UnitType.NPC;
        }
        infogrid.Reposition();
        // Only the NPC view sets the toggle; the monster and transfer views leave it as it is.
        toggleNPC.value = true;
        Invoke("ResetScrollView", 0f);
    }

    /// <summary>
    /// Hides every pooled entry and sets its type to None, so an entry left over from an earlier
    /// view matches no case in NaviUnit's click switch.
    /// </summary>
    private void ResetNaviUnit()
    {
        foreach (NaviUnit unit in naviUnitList)
        {
            unit.unitType = NaviUnit.UnitType.None;
            unit.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Called by name through Invoke from the Show methods, so renaming it breaks those calls
    /// without a compile error.
    /// </summary>
    void ResetScrollView()
    {
        container.ResetPosition();
    }
}
