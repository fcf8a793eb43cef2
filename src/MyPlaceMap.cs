/*
 * Draws the minimap for the current scene and keeps it in step with the player. It loads and sizes
 * the map texture, places markers for transfer points, flagged monster areas and NPCs, and moves
 * and rotates a player marker. Every position passes through the path grid: a world position
 * becomes a cell index, then a column and row, then a local offset scaled by texture units per
 * cell. Taps on the map go the other way, turning a screen offset into a cell through per-cell
 * screen sizes, and then start player navigation. InitMap subscribes to events and starts the
 * half-second update; OnDisable undoes both, so a re-enabled map needs InitMap again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;
using PrireLin.Unity;
using PrireLin.Managers;

public class MyPlaceMap : MonoBehaviour
{
    /// <summary>
    /// 地图提示：不同地图将适配不同的大小
    /// </summary>
    public GameObject Me;
    /// <summary>
    /// Player view cached by InitMap and on each scene entry; UpdatePlayerPos skips its work while
    /// this is null.
    /// </summary>
    private GameObject Player;
    public PathGridComponent pathGrid;
    /// <summary>
    /// Pooled markers for transfer points. monpoints holds both monster and NPC markers, and
    /// ClearAllStaticPoint returns all of them to Pool.
    /// </summary>
    List<GameObject> tppoints = new List<GameObject>();
    List<GameObject> monpoints = new List<GameObject>();
    /// <summary>
    /// Grid size of the current map, read from MapSceneManager.MapData on init and on each scene
    /// entry.
    /// </summary>
    private int TOTALCOLUMN;
    private int TOTALROW;
    /// <summary>
    /// Local units per grid cell, found by dividing the texture size by the grid size: a 640-wide
    /// texture over 128 columns gives 5 per column. SetPosition multiplies columns and rows by
    /// these values.
    /// </summary>
    private float LOCALCOLUMNSIZE;
    private float LOCALROWSIZE;
    /// <summary>
    /// Screen pixels per grid cell, set by CalculateScreenSize and used by TouchIndex to turn tap
    /// offsets into cells.
    /// </summary>
    private float SCREENCOLUMNSIZE;
    private float SCREENROWSIZE;
    /// <summary>
    /// Screen point of this object's transform; tap offsets and the player-marker offset are
    /// measured from it.
    /// </summary>
    private Vector3 MAP_SCREEN_POS;
    private PlayerAnimationContoller playerAni;
    public UILabel mypos;
    public BoxCollider mapCollider;

    private string mCurrentMap;
    private long mCurrentMapID;

    public UIPanel mapContainer;

    public int naviMaxHeight;
    public int naviMaxWidth;



    #region pos dir

    /// <summary>
    /// Z rotations for the player marker, stepping down by 45 degrees per direction from 0 to -315.
    /// </summary>
    Vector3 NORTH = new Vector3(0, 0, 0);//向上
    Vector3 NORTHEAST = new Vector3(0, 0, -45);//左上
    Vector3 EAST = new Vector3(0, 0, -90);//左
    Vector3 SOUTHEAST = new Vector3(0, 0, -135);//左下

    Vector3 SOUTH = new Vector3(0, 0, -180);//下
    Vector3 SOUTHWEST = new Vector3(0, 0, -225);//右下
    Vector3 WEST = new Vector3(0, 0, -270);//右
    //右上
    Vector3 NORTHWEST = new Vector3(0, 0, -315);



    #endregion

    /// <summary>
    /// Cancels the repeating UpdatePlayerPos and any pending CalculateScreenSize, and removes the
    /// four listeners InitMap adds, so a later InitMap does not register them twice.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke();
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "TOUCH_UI", MapTouched);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "SCENE_ENTERED", _OnSceneEnter);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(ManagerTemplate<PathGuideManager>.instance, GameEvent.START_PATH_GUIDE, _OnGetPathGuideStart);
        PrireLin.Managers.EventManager.instance.RemoveEventListener(PrireLin.Managers.EventManager.instance, "HERO_DIRECTION_CHANGE", _OnUpdateFocusDirection);
    }
    public void InitMap()
    {
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "TOUCH_UI", MapTouched);
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "SCENE_ENTERED", _OnSceneEnter);
        PrireLin.Managers.EventManager.instance.AddEventListener(ManagerTemplate<PathGuideManager>.instance, GameEvent.START_PATH_GUIDE, _OnGetPathGuideStart);
        PrireLin.Managers.EventManager.instance.AddEventListener(PrireLin.Managers.EventManager.instance, "HERO_DIRECTION_CHANGE", _OnUpdateFocusDirection);
        // The scene must contain an object named PathGrid, because its grid drives every position
        // conversion in this class.
        GameObject go = GameObject.Find("PathGrid");
        pathGrid = go.GetComponent<PathGridComponent>();
       
        TOTALCOLUMN = MapSceneManager.MapData.column;
        TOTALROW = MapSceneManager.MapData.row;
        Player = ManagerTemplate<PlayerManager>.instance.playerView;
        playerAni = Player.GetComponent<PlayerAnimationContoller>();
      
        // ChangeMiniMap resizes the texture, so it must run before the per-cell local sizes are
        // read from the texture's width and height.
        ChangeMiniMap();
        UITexture self = this.gameObject.GetComponent<UITexture>();
        LOCALCOLUMNSIZE = self.width / (float)(TOTALCOLUMN);
        LOCALROWSIZE = self.height / (float)(TOTALROW);
        // Markers are placed only after the local sizes are known, because SetPosition scales by
        // them.
        InitStaticPoint();
        // From here on, the player marker and the position label refresh every half second.
        InvokeRepeating("UpdatePlayerPos", 0, 0.5f);
        // Screen sizes are measured one second later; until then, TouchIndex works with whatever
        // values the screen-size fields already held.
        Invoke("CalculateScreenSize", 1f);
	}

    void _OnUpdateFocusDirection(params object[] args)
    {
        // Maps each of the eight directions to a marker rotation; any other value leaves the
        // rotation unchanged.
        PlayerAniConifg.directionStatus dir = ManagerTemplate<PlayerManager>.instance.GetPlayerDirection();
        //face direction
        switch (dir)
        {
            case PlayerAniConifg.directionStatus.NORTH:
                Me.RotateTo(NORTH, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.NORTHEAST:
                Me.RotateTo(NORTHEAST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.EAST:
                Me.RotateTo(EAST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.SOUTHEAST:
                Me.RotateTo(SOUTHEAST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.SOUTH:
                Me.RotateTo(SOUTH, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.SOUTHWEST:
                Me.RotateTo(SOUTHWEST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.WEST:
                Me.RotateTo(WEST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.NORTHWEST:
                Me.RotateTo(NORTHWEST, 0, 0);
                break;

        }
    }

    /// <summary>
    /// Repeats InitMap's map setup for the new scene, but not its subscriptions or the repeating
    /// update, which keep running.
    /// </summary>
    void _OnSceneEnter(params object[] args)
    {
        // Only transfer markers are recycled here; InitStaticPoint also recycles the monster and
        // NPC markers.
        ClearPoint();
        TOTALCOLUMN = MapSceneManager.MapData.column;
        TOTALROW = MapSceneManager.MapData.row;
        Player = ManagerTemplate<PlayerManager>.instance.playerView;
        playerAni = Player.GetComponent<PlayerAnimationContoller>();
        ChangeMiniMap();
        UITexture self = this.gameObject.GetComponent<UITexture>();
        LOCALCOLUMNSIZE = self.width / (float)(TOTALCOLUMN);
        LOCALROWSIZE = self.height / (float)(TOTALROW);
        InitStaticPoint();
        Invoke("CalculateScreenSize", 1f);
    }  
    private void ClearPoint()
    {
        foreach(GameObject go in tppoints){
            Pool.Recycle(go);
        }
        tppoints.Clear();
    }
    private void MapTouched(params object[] args)
    {

        TouchedObject obj = args[0] as TouchedObject;
        // Handles the shared TOUCH_UI event with args[0] as a TouchedObject, and acts only when
        // the touched object carries the MyPlaceMap tag.
        if (obj.touchTarget.tag == "MyPlaceMap")
        {
            // Existing path dots are removed on every map tap, including taps that are then
            // ignored below.
            ClearAllNaviPoint();
            //1获取此刻屏幕点击的坐标相对于小地图原点的偏移量(左下0，0开始计算）
            Vector3 touchposition = obj.touchPosition;
            Vector3 touchOffset = touchposition - MAP_SCREEN_POS;
            // Taps with an x offset above 578 and a y offset below 40 from the map origin are
            // dropped before any cell lookup.
            if (touchOffset.x > 578f && touchOffset.y < 40f) return;
            //2根据偏移量计算row和 col 转换为index
            int index = TouchIndex(touchOffset);
            Vector2 target = pathGrid.PathGrid.GetNode(index);
            // No navigation starts when the chosen cell is the hero's current grid position.
            if (target == PlayerManager.heroVO.curGridPos)
            {
                return;
            }

            // Movement goes through the player's navigation agent, and MINI_MAP_PATH_GUIDE is then
            // dispatched in the same way the list entries do it.
            Player.GetComponent<NavigationAgentComponent>().MoveToNode(target, float.MaxValue);
            EventManager.instance.DispatchEvent(ManagerTemplate<PathGuideManager>.instance, "MINI_MAP_PATH_GUIDE");
        }
    }

    void ChangeMiniMap()
    {
        // Stores the map name and id; the texture is looked up by the current map's resource id
        // followed by _small.
        mCurrentMap = MapSceneManager.MapData.name;
        mCurrentMapID = MapSceneManager.MapData.id;

        Texture tex;
        long resID = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().resId;
        string path = resID.ToString()+"_small";
        tex = TownModule.loader.GetAsset(path, typeof(Texture)) as Texture;
        this.gameObject.GetComponent<UITexture>().mainTexture = tex;

        // Both sides are scaled by 1.28, but only the height is capped at 500. A smallHeight of
        // 450 gives 576, which is capped to 500, while a smallWidth of 400 gives 512 with no cap.
        int height = (int)(ManagerTemplate<MapSceneManager>.instance.getCurMapMaskInfo().smallHeight * 1.28f);
        height = height <= 500 ? height : 500;

        int width = (int)(ManagerTemplate<MapSceneManager>.instance.getCurMapMaskInfo().smallWidth * 1.28f);

        this.gameObject.GetComponent<UITexture>().height = height;
        this.gameObject.GetComponent<UITexture>().width = width;

        // Collider, clip range and texture share one size. The collider centre is at half size
        // using integer division, so 511 gives 255, and CalculateScreenSize relies on this centre
        // to measure the map on screen.
        mapCollider.size = new Vector3(width, height, 3f);
        mapCollider.center = new Vector3(width / 2, height/ 2, 0);
        mapContainer.clipRange = new Vector4(0, 0, width, height);

        this.gameObject.transform.localPosition = new Vector3(-width * 0.5f, -height*0.5f, 0);
    }

    /// <summary>
    /// 画出当前坐向目标的路径点
    /// </summary>
    /// <param name="args"></param>
   void _OnGetPathGuideStart(params object[] args)
    {
        ClearAllNaviPoint();
        int point_count = 0;
        int guide_count = 0;
        // args[0] must be a PolylinePathway; its points are world positions that SetPosition snaps
        // to grid cells.
        SimpleAI.Steering.PolylinePathway polyline = args[0] as SimpleAI.Steering.PolylinePathway;
        Vector3[] points = polyline.Points;
        if (points != null)
        {
            foreach (Vector3 point in points)
            {
                guide_count++;
                point_count++;
                // A dot goes on every fifth point and an end marker on the last point. With 12
                // points, dots go at points 5 and 10 and the end marker at 12; with exactly 5
                // points, the end marker wins and no dot is made.
                if (guide_count == points.Length)
                {
                    GameObject guidepointEnd = Pool.Get("UI/Prefab/MapNavi/NaviEND", this.gameObject.transform);
                    SetPosition(guidepointEnd, point);
                     break;
                     
                }
                else if (point_count == 5)
                {
                    GameObject guidepoint = Pool.Get("UI/Prefab/MapNavi/NaviPoint", this.gameObject.transform);
                    SetPosition(guidepoint, point);
                    
                    point_count = 0;
                }
               
            }
            // Dots already near the player marker are removed at once instead of waiting for the
            // next position update.
            ClearPassingNaviPoint();
        }
    } 


    /// <summary>
    /// Removes path dots within 20 local units of the player marker. UpdatePlayerPos calls this
    /// every half second, so dots vanish as the marker passes them.
    /// </summary>
    private void ClearPassingNaviPoint()
    {
        foreach (Transform child in this.gameObject.transform)
        {
            if (child.transform.gameObject.tag == "NaviPoint" )
            {
                float dist = Vector3.Distance(child.localPosition, Me.transform.localPosition);
                if (dist < 20)
                {
                    Destroy(child.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Matches children by the NaviPoint tag and destroys them rather than returning them to Pool,
    /// unlike the static markers.
    /// </summary>
    public void ClearAllNaviPoint()
    {
        foreach (Transform child in this.gameObject.transform)
        {

            if (child.transform.gameObject.tag == "NaviPoint")
            {
                Destroy(child.gameObject);
            }
        }
    }
    private void ClearAllStaticPoint()
    {
        foreach (GameObject go in tppoints)
        {

            Pool.Recycle(go);
        }
        tppoints.Clear();
        foreach (GameObject tp_mon in monpoints)
        {
            Pool.Recycle(tp_mon);
        }
        monpoints.Clear();
    }
    /// <summary>
    /// Rebuilds all static markers: every transfer point, the monster areas flagged showMinimap ==
    /// 1, and every NPC.
    /// </summary>
    private void InitStaticPoint()
    {

        ClearAllStaticPoint();
       
        List<TransferTemplate> transformlist = ManagerTemplate<MapSceneManager>.instance.getCurTransformInfo();
        foreach (TransferTemplate address in transformlist)
        {
            

            Vector2 npcNode = new Vector2();
            // Places the transfer point at the centre of its range box, computed as in
            // MapInfoContainer; lt (10,40) and rd (30,20) give (20,30).
            float width = System.Math.Abs(address.currentRange.lt.x - address.currentRange.rd.x);
            float height = System.Math.Abs(address.currentRange.lt.y - address.currentRange.rd.y);
            Rect r = new Rect(address.currentRange.lt.x, address.currentRange.rd.y, width, height);
            npcNode.x = r.center.x;
            npcNode.y =r.yMax-0.5f*height;
            // Grid coordinates become a cell index and then a world cell position, so SetPosition
            // can convert the point like any other world position.
            int node_index = pathGrid.PathGrid.GetIndex((int)npcNode.x, (int)npcNode.y);
            Vector3 point = pathGrid.PathGrid.GetCellPosition(node_index);
            GameObject address_spot = Pool.Get("UI/Prefab/MapNavi/MapNaviSpot", this.gameObject.transform);
            SetPosition(address_spot, point);
            tppoints.Add(address_spot);
            UILabel UINPCInfo = address_spot.GetComponentInChildren<UILabel>();
            UINPCInfo.text = address.sceneName;
        }
        long sceneID = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().sceneId;
        List<SceneMon> sceneMonlist = ManagerTemplate<MapSceneManager>.instance.getSceneMonList(sceneID);
        foreach (var sceneMon in sceneMonlist)
        {
            if (sceneMon.showMinimap == 1)
            {
                Vector2 monNode = new Vector2();
                float width = System.Math.Abs(sceneMon.range.lt.x - sceneMon.range.rd.x);
                float height = System.Math.Abs(sceneMon.range.lt.y - sceneMon.range.rd.y);
                Rect r = new Rect(sceneMon.range.lt.x, sceneMon.range.rd.y, width, height);
                monNode.x = r.center.x;
                monNode.y = r.yMax-0.5f*height;
                int node_index1 = pathGrid.PathGrid.GetIndex((int)monNode.x, (int)monNode.y);
                Vector3 point1 = pathGrid.PathGrid.GetCellPosition(node_index1);
                GameObject address_mon = Pool.Get("UI/Prefab/MapNavi/MapNaviMonster", this.gameObject.transform);
                SetPosition(address_mon, point1);
                monpoints.Add(address_mon);
                UILabel monmoninfo = address_mon.GetComponentInChildren<UILabel>();
                if (monmoninfo != null)
                {
                    // NGUI colour tags make monster names render red and NPC names green.
                    monmoninfo.text = "[ff0000]" + sceneMon.monname;
                }
            }
        }
        List<MapSceneManager.NPCMapInfo> sceneNPClist = ManagerTemplate<MapSceneManager>.instance.getSceneNPClist(sceneID);
       
        foreach (var npc in sceneNPClist)
          {
              Vector2 npcNode = new Vector2();
              npcNode.x = npc.position.pos.x;
              npcNode.y = npc.position.pos.y;
              int node_index = pathGrid.PathGrid.GetIndex((int)npcNode.x, (int)npcNode.y);
              Vector3 point = pathGrid.PathGrid.GetCellPosition(node_index);
              GameObject address_mon = Pool.Get("UI/Prefab/MapNavi/MapNaviNPC", this.gameObject.transform);
              SetPosition(address_mon, point);
              // NPC markers share the monster list so that ClearAllStaticPoint recycles them too.
              monpoints.Add(address_mon);
              UILabel monmoninfo = address_mon.GetComponentInChildren<UILabel>();
              monmoninfo.text = "[00ff00]" + npc.cfg.npcName;

          }
       
    }

    private void UpdatePlayerPos()
    {
        if (Player != null)
        {
            // Path dots are checked against the marker's previous position, before the marker
            // moves on the next line.
            ClearPassingNaviPoint();
            // Both calls use the same world position, so the marker and the label agree on the
            // cell.
            SetPosition(this.Me,Player.transform.position);
            ShowPosition(Player.transform.position);
        }
    }

    private void ShowPosition(Vector3 place)
    {
        if (pathGrid != null)
        {
            int index = pathGrid.PathGrid.GetCellIndex(place);
            float col = pathGrid.PathGrid.GetColumn(index);
            float row = pathGrid.PathGrid.GetRow(index);
            mypos.text = "(" + col + ", " + row + ")";
        }
       
    }

    /// <summary>
    /// Snaps a world position to its grid cell and places the target at column times
    /// LOCALCOLUMNSIZE and row times LOCALROWSIZE: column 40 and row 30, with sizes 5 and 4, give
    /// (200,120). Does nothing while pathGrid is null.
    /// </summary>
    private void SetPosition(GameObject target, Vector3 place)
    {
        if (pathGrid != null)
        {
            int index = pathGrid.PathGrid.GetCellIndex(place);
            float col = pathGrid.PathGrid.GetColumn(index);
            float row = pathGrid.PathGrid.GetRow(index);
            Vector3 localPlace = new Vector3(col * LOCALCOLUMNSIZE, row * LOCALROWSIZE);
            target.transform.localPosition = localPlace;
        }
    }
    /// <summary>
    /// The collider centre sits at half the map size, so doubling its screen offset from
    /// MAP_SCREEN_POS gives the map's on-screen size. An origin of (100,50) and a centre of
    /// (420,250) give 640 by 400, and 128 columns then give 5 pixels per column.
    /// </summary>
    private void CalculateScreenSize()
    {
        MAP_SCREEN_POS = Scene.Instance.uiCamera2D.WorldToScreenPoint(this.gameObject.transform.position);
        BoxCollider MapCollider = this.gameObject.GetComponent<BoxCollider>();
        
        Vector3 MAP_WIDTH_POS = MapCollider.transform.TransformPoint(MapCollider.center);
        MAP_WIDTH_POS = Scene.Instance.uiCamera2D.WorldToScreenPoint(MAP_WIDTH_POS);
        Vector3 Col_offset = MAP_WIDTH_POS - MAP_SCREEN_POS;
        float MAPWIDTH = Col_offset.x * 2;
        float MAPHEIGHT = Col_offset.y * 2;
        SCREENCOLUMNSIZE = MAPWIDTH / TOTALCOLUMN;
        SCREENROWSIZE = MAPHEIGHT / TOTALROW;
       
    }
    /// <summary>
    /// Turns a tap offset into a cell. If that cell is blocked, it steps back toward the player
    /// marker one pixel at a time, for at most the tap's distance from the marker, and stops at the
    /// first open cell; otherwise it returns the last cell tried. For a tap at (300,200) with the
    /// marker at (100,200), it walks left through up to 200 points.
    /// </summary>
    private int TouchIndex(Vector3 touchOffset)
    {
        float X = touchOffset.x;
        float Y = touchOffset.y;

        // Truncation picks the cell that contains the point: an x of 23 with 5 pixels per column
        // gives column 4.
        int COLUMN = (int)(X / SCREENCOLUMNSIZE);
        int ROW = (int)(Y / SCREENROWSIZE);

        int Direct_index = pathGrid.PathGrid.GetIndex(COLUMN, ROW);
        Vector3 mapDir = Scene.Instance.uiCamera2D.WorldToScreenPoint(Me.transform.position);
        Vector3 MeOffset = mapDir - MAP_SCREEN_POS;
        Vector3 tmpOffset = touchOffset - MeOffset;
        Vector3 temNormalized = Vector3.Normalize(tmpOffset);

        touchOffset = MeOffset + tmpOffset;

        float distance = Vector3.Distance(Vector3.zero, tmpOffset);
        if (pathGrid.PathGrid.IsNodeBlocked(Direct_index))//如果是障碍，就后退直到可通过位置
        {
            for (int i = 0; i < distance; i++)
            {
                tmpOffset = tmpOffset - temNormalized;

                touchOffset = MeOffset + tmpOffset;

                COLUMN = (int)(touchOffset.x / SCREENCOLUMNSIZE);
                ROW = (int)(touchOffset.y / SCREENROWSIZE);

                Direct_index = pathGrid.PathGrid.GetIndex(COLUMN, ROW);

                if (!pathGrid.PathGrid.IsNodeBlocked(Direct_index))
                {
                    break;
                }
            }

        }
        return Direct_index;
    }
}
