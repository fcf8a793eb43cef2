/*
 * Streams a tiled map background around the player, and places the player, transfer points, fire
 * markers and safe-point markers on the map. CreateMap places the player first. Then initMap sets
 * the camera bounds and spawns the tiles around the camera, and after that the markers are taken
 * from the pool. Tile indices are 1-based and row-major over MapData's imgColumnNum by imgRowNum
 * grid. Each refresh compares the new visible set with oldViewRectTiledIndexsList, so it creates
 * only tiles entering view and recycles only those leaving. Reset recycles everything that was
 * spawned and clears the bookkeeping that CreateMap fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Config;
using JsonFx.Json;
using NetProtocol;
using UnityEngine;

public class MapCreator : MonoBehaviour
{
    private GameObject playerCamera;
    private GameObject map;

    /// <summary>
    /// Size of one tile in map-local units, set in CameraInit from MapData width and height divided
    /// by the column and row counts.
    /// </summary>
    private int tiledWidth;
    private int tiledHeight;

    private int blueprintWidth;
    private int blueprintHeight;

    /// <summary>
    /// View extent in map units: the 1280x800 blueprint size scaled by the camera's
    /// orthographicSize and truncated to int. Tiles are collected out to this full distance from
    /// the center, and a refresh triggers after moving half of it.
    /// </summary>
    private int viewScreenWidth;
    private int viewScreenHeight;

    /// <summary>
    /// Lower and upper bound on one axis.
    /// </summary>
    public struct RangeValue
    {
        public float minV;
        public float maxV;
    };

    /// <summary>
    /// World-space range the camera center may occupy on each axis, set by ResetCamera so the view
    /// stays within the map edges.
    /// </summary>
    private RangeValue horiPCRan_wp;
    private RangeValue verPCRan_wp;

    /// <summary>
    /// Map-local position at which the visible tile set was last computed; Updating_Method measures
    /// movement against it.
    /// </summary>
    private Vector2 oldViewRectCenterPos = Vector2.zero;

    /// <summary>
    /// Sorted tile indices from the last computation; DeleteOldViewRectMap recycles whatever is in
    /// it but missing from the next set.
    /// </summary>
    private List<int> oldViewRectTiledIndexsList = new List<int>();

    /// <summary>
    /// Keyed by tile index; CreateMapTile uses Add, so an index must never be created twice without
    /// removing it first.
    /// </summary>
    private Dictionary<int, MapTileView> dic_info_mapTiles = new Dictionary<int, MapTileView>();

    private CameraFollow scri_CameraFollow;
    
    /// <summary>
    /// Holds only the most recent pooled tile template; each CreateMapTile overwrites it.
    /// </summary>
    private GameObject MapTilePrefab;

    /// <summary>
    /// Created on the first CreateMiniMaskMap call and reused afterwards.
    /// </summary>
    private GameObject SmallMapTile;
    
    private bool IsSceneLoaded = false;
    private bool IsSceneEntered = false;
    private bool IsSceneInited = false;
    /// <summary>
    /// Player world position seen on the last Update. Vector3.zero doubles as a not-initialised
    /// marker: Reset sets it and initMap replaces it, so Update does nothing in between.
    /// </summary>
    private Vector3 lastUpdatePosition = Vector3.zero;
    private List<GameObject> mapFireViewList = new List<GameObject>(); 
    private List<GameObject> mapDiamondViewList = new List<GameObject>(); 

    private void Awake()
    {
        playerCamera = GameObject.Find("/Main Camera");
        scri_CameraFollow = playerCamera.GetComponent<CameraFollow>();
        map = GameObject.Find(ResConfig.MAP_PATH);
    }

    /// <summary>
    /// Zeroing lastUpdatePosition before ResetScene stops Update's tile refreshes until the next
    /// CreateMap.
    /// </summary>
    public void Reset()
    {
        lastUpdatePosition = Vector3.zero;
        ResetScene();
    }

    /// <summary>
    /// Order matters: initMap reads the player view's transform, so addMyPlayer must place the
    /// player first. If any step throws, the message goes to ErrorReport and the remaining steps,
    /// including SetChangingScene(false), are skipped.
    /// </summary>
    public void CreateMap(MapEnterResp data)
    {
        try
        {
            addMyPlayer(data);
            initMap();
            
            CreateTransform();
            CreateMapFire();
            CreateMapSafePoint();

            MapSceneManager.SetChangingScene(false);
        }
        catch (Exception err)
        {
            HttpUtil.instance.ErrorReport("Map Init Error!!!!! : " + err.Message);
        }
    }

    /// <summary>
    /// Parents the player view under the player layer, registers its avatar data and moves it to
    /// the center of the entry grid cell. The target and current grid positions are both set to the
    /// entry cell; hvo and avatarData.PlayerVO are the same object read twice. Init runs before the
    /// view is activated.
    /// </summary>
    private void addMyPlayer(MapEnterResp enterData)
    {
        GameObject playerView = ManagerTemplate<PlayerManager>.instance.playerView;
        GameObject playerParent = ManagerTemplate<MapSceneManager>.instance.PlayerLayer;    
        NGUITools.AddChild(playerParent, playerView, false);
        ManagerTemplate<MapAvatarManager>.instance.addAvatarData(ManagerTemplate<PlayerManager>.instance.avatarData);
        playerView.transform.position = MapSceneManager.PathGrid.GetCellCenter(enterData.pos_x, enterData.pos_y);
        PlayerVO hvo = ManagerTemplate<PlayerManager>.instance.avatarData.PlayerVO;
        Vector2 cur = new Vector2(enterData.pos_x, enterData.pos_y);
        ManagerTemplate<PlayerManager>.instance.avatarData.PlayerVO.toGridPos = cur;
        hvo.curGridPos = cur;
        ManagerTemplate<PlayerManager>.instance.avatarData.PlayerView.Init();
        playerView.SetActive(true);
    }

    /// <summary>
    /// Skips while a scene change is under way, before initMap has run, or when no player data
    /// exists. A tile update is only considered on frames where the player's world position differs
    /// from the previous one.
    /// </summary>
    private void Update()
    {
        if (MapSceneManager.IsChangingScene)
        {
            return;
        }
        if (lastUpdatePosition == Vector3.zero)
        {
            return;
        }
        if(PlayerManager.heroVO == null)
        {
            return;
        }
        if (ManagerTemplate<PlayerManager>.instance.avatarData == null)
        {
            return;
        }
        if (ManagerTemplate<PlayerManager>.instance.avatarData.PlayerView.transform.position != lastUpdatePosition)
        {
            lastUpdatePosition = ManagerTemplate<PlayerManager>.instance.avatarData.PlayerView.transform.position;
            Updating_Method(false);
        }
    }

    /// <summary>
    /// Returns all tracked tiles, fire views and diamond views to Pool and empties the tracking
    /// collections. Transfer views are not kept in a list, so they are found by searching the map's
    /// children, which by default skips inactive ones.
    /// </summary>
    private void ResetScene()
    {
        foreach (MapTileView temp in dic_info_mapTiles.Values)
        {
            Pool.Recycle(temp.gameObject);
        }
        foreach (GameObject temp in mapFireViewList)
        {
            Pool.Recycle(temp);
        }
        foreach (GameObject temp in mapDiamondViewList)
        {
            Pool.Recycle(temp);
        }
        foreach (MapTransferView temp in map.GetComponentsInChildren<MapTransferView>())
        {
            Pool.Recycle(temp.gameObject);
        }
        oldViewRectTiledIndexsList.Clear();
        dic_info_mapTiles.Clear();
        mapFireViewList.Clear();
        mapDiamondViewList.Clear();
    }

    private void CreateMiniMaskMap()
    {
        scri_CameraFollow.ResetPosition(PlayerManager.heroVO.curGridPos);
            if (SmallMapTile == null)
            {
                SmallMapTile = NGUITools.AddChild(map, Pool.Get(ResConfig.MAP_SMALL_VIEW), false);
            }
            string smallMapId = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().smallMapId; 
            string resPath = "MapInfo/small/" + smallMapId.ToString();

            Texture2D MapTex = Pool.GetPrefab(resPath) as Texture2D;
            SpriteRenderer sr = SmallMapTile.GetComponent<SpriteRenderer>();
            // Pivot (0,1) anchors the texture at its top-left corner, matching map coordinates
            // where x grows right and y grows negative downward.
            Sprite sp = Sprite.Create(MapTex, new Rect(0, 0, MapTex.width, MapTex.height), new Vector2(0, 1), 1f);
            sr.sprite = sp;

            // The scale grows linearly with the larger of the map's width and height.
            float maxValue = Mathf.Max(MapSceneManager.MapData.width, MapSceneManager.MapData.height);

            float scale = maxValue / 320.627f;
            SmallMapTile.transform.localScale = new Vector3(scale, scale, 1f);
    }

    /// <summary>
    /// Initial fill: computes camera limits, snaps the camera to the player, then creates every
    /// tile in the view rectangle around the camera's map-local position. Unlike FlushMapForm, it
    /// adds tiles without checking dic_info_mapTiles. It therefore relies on the dictionary being
    /// empty, as ResetScene leaves it; a repeated index would make Dictionary.Add throw.
    /// </summary>
    private void initMap()
    {
        CameraInit();
        scri_CameraFollow.ResetPosition(ManagerTemplate<PlayerManager>.instance.avatarData.PlayerView.transform);
        
        // Reads the camera, not the player, after ResetPosition has moved it.
        Vector2 curPosInMap = GetPlayerCameraMapPos(playerCamera.transform.position);
        
        lastUpdatePosition = ManagerTemplate<PlayerManager>.instance.avatarData.PlayerView.transform.position;

        oldViewRectCenterPos = curPosInMap;

        int curPosIndex = GetTiledIndex(curPosInMap);

        oldViewRectTiledIndexsList = GetViewRectTiledIndexs(curPosIndex, GetViewEdgeIndexs(curPosIndex, curPosInMap));

        for (int i = 0; i < this.oldViewRectTiledIndexsList.Count; i++)
        {
            CreateMapTile(oldViewRectTiledIndexsList[i], i);
        }
    }

    /// <summary>
    /// Camera center limits are inset half a view from each map edge. Example: with a map 1360 wide
    /// and a view 640 wide, the center x in map space ranges from 320 to 1040.
    /// </summary>
    private void CameraInit()
    {
        blueprintWidth = 1280;
        blueprintHeight = 800;

        viewScreenWidth = (int)(blueprintWidth * playerCamera.camera.orthographicSize);
        viewScreenHeight = (int)(blueprintHeight * playerCamera.camera.orthographicSize);
        

        // Integer division, so any remainder of the map size beyond whole tiles is dropped.
        tiledWidth = MapSceneManager.MapData.width / MapSceneManager.MapData.imgColumnNum;
        tiledHeight = MapSceneManager.MapData.height / MapSceneManager.MapData.imgRowNum;

        Vector3 newCenterPos_lt = new Vector3((0 + viewScreenWidth / 2), (0 - viewScreenHeight / 2), playerCamera.transform.position.z);
        Vector3 newCenterPos_rb = new Vector3((tiledWidth * MapSceneManager.MapData.imgColumnNum - viewScreenWidth / 2), (-(tiledHeight * MapSceneManager.MapData.imgRowNum - viewScreenHeight / 2)), playerCamera.transform.position.z);

        ResetCamera(newCenterPos_lt, newCenterPos_rb);
    }

    /// <summary>
    /// Converts a world position into the map object's local space and drops z; all tile math works
    /// in these units.
    /// </summary>
    private Vector2 GetPlayerCameraMapPos(Vector3 worldPos)
    {
        Vector2 curPosInMap = Vector2.zero;
        Vector3 localPos = map.transform.InverseTransformPoint(worldPos);
        curPosInMap = new Vector2(localPos.x, localPos.y);
        return curPosInMap;
    }

    /// <summary>
    /// Converts the map-local center limits to world space and hands them to CameraFollow as clamp
    /// bounds, widened by 0.1 horizontally and 0.07 vertically. lt supplies the minimum x and
    /// maximum y, and rb the maximum x and minimum y, because map y runs downward.
    /// </summary>
    private void ResetCamera(Vector3 mapPos_lt, Vector3 mapPos_rb)
    {
        Vector3 lt = map.transform.TransformPoint(mapPos_lt);
        Vector3 rb = map.transform.TransformPoint(mapPos_rb);
        
        horiPCRan_wp.minV = lt.x;
        horiPCRan_wp.maxV = rb.x;

        verPCRan_wp.minV = rb.y;
        verPCRan_wp.maxV = lt.y;

        CameraFollow cameraControl = this.playerCamera.GetComponent<CameraFollow>();
        // 修改地图飞出屏幕区域，露出背后露白场景
        cameraControl.maxXAndY = new Vector2(horiPCRan_wp.maxV + 0.1f, verPCRan_wp.maxV + 0.07f);
        cameraControl.minXAndY = new Vector2(horiPCRan_wp.minV - 0.1f, verPCRan_wp.minV - 0.07f);
    }

    /// <summary>
    /// Maps a map-local position to a 1-based tile index. Points left of x=0 or above y=0 give 0;
    /// points past the right or bottom edge clamp to the last column or row. Example with 4 columns
    /// of 340x340 tiles: (700,-400) gives col 700/340+1=3, row 400/340+1=2, index 3+(2-1)*4=7.
    /// </summary>
    private int GetTiledIndex(Vector2 curPos)
    {
        int curPosTiledIndex = 0;
        if (curPos.x >= 0 && curPos.y <= 0)
        {
            int curcol = 0;
            if (curPos.x < tiledWidth * MapSceneManager.MapData.imgColumnNum)
                curcol = (int)(curPos.x / tiledWidth) + 1;
            else
                curcol = MapSceneManager.MapData.imgColumnNum;

            int currow = 0;
            if (curPos.y > -tiledHeight * MapSceneManager.MapData.imgRowNum)
                currow = (int)(-curPos.y / tiledHeight) + 1;
            else
                currow = MapSceneManager.MapData.imgRowNum;

            curPosTiledIndex = (curcol + (currow - 1) * MapSceneManager.MapData.imgColumnNum);
        }
        return curPosTiledIndex;
    }

    /// <summary>
    /// Returns four indices: the leftmost and rightmost tile in the current row, then the top and
    /// bottom tile in the current column. Each is found by probing one full view width or height
    /// from curPos, and 0 means no extension that way. Example with a 4x3 grid of 340 tiles, a
    /// 640x400 view and curPos (700,-400) at index 7: the probes land in tiles 5, 8, 3 and 11.
    /// </summary>
    private ArrayList GetViewEdgeIndexs(int curPosIndex, Vector2 curPos)
    {
        rowAndCol newRAC = new rowAndCol();
        newRAC = GetIndexRowAndCol(curPosIndex, MapSceneManager.MapData.imgRowNum, MapSceneManager.MapData.imgColumnNum);
        ArrayList viewEdgeIndexs = new ArrayList();

        int min_col_indexnum = 0;
        Vector2 min_col_index = new Vector2(curPos.x - viewScreenWidth, curPos.y);
        if (GetTiledIndex(min_col_index) != 0)
        {
            if (GetTiledIndex(min_col_index) < curPosIndex)
                min_col_indexnum = GetTiledIndex(min_col_index);
        }
        else
        {
            // A probe left of the map falls back to the row's first tile; if that is the current
            // tile the entry stays 0.
            int tempnum = curPosIndex - (newRAC.col - 1);
            if (curPosIndex > tempnum)
                min_col_indexnum = tempnum;
        }
        viewEdgeIndexs.Add(min_col_indexnum);


        int max_col_indexnum = 0;
        // A probe past the right edge clamps to the last column instead of returning 0, so the
        // fallback below is reached only through the x<0 or y>0 rule.
        Vector2 max_col_index = new Vector2(curPos.x + viewScreenWidth, curPos.y);
        if (GetTiledIndex(max_col_index) != 0)
        {
            if (GetTiledIndex(max_col_index) > curPosIndex)
                max_col_indexnum = GetTiledIndex(max_col_index);
        }
        else
        {
            int tempnum = curPosIndex + (MapSceneManager.MapData.imgColumnNum - newRAC.col);
            if (curPosIndex < tempnum)
                max_col_indexnum = tempnum;
        }
        viewEdgeIndexs.Add(max_col_indexnum);

        int min_row_indexnum = 0;
        Vector2 min_row_index = new Vector2(curPos.x, curPos.y + viewScreenHeight);
        if (GetTiledIndex(min_row_index) != 0)
        {
            if (GetTiledIndex(min_row_index) < curPosIndex)
                min_row_indexnum = GetTiledIndex(min_row_index);
        }
        else
        {
            // A probe above the map falls back to the column's top tile, or stays 0 when already
            // in the top row.
            int tempnum = curPosIndex - (newRAC.row - 1) * MapSceneManager.MapData.imgColumnNum;
            if (curPosIndex > tempnum)
                min_row_indexnum = tempnum;
        }
        viewEdgeIndexs.Add(min_row_indexnum);


        int max_row_indexnum = 0;
        Vector2 max_row_index = new Vector2(curPos.x, curPos.y - viewScreenHeight);
        if (GetTiledIndex(max_row_index) != 0)
        {
            if (GetTiledIndex(max_row_index) > curPosIndex)
                max_row_indexnum = GetTiledIndex(max_row_index);
        }
        else
        {
            int tempnum = curPosIndex + (MapSceneManager.MapData.imgRowNum - newRAC.row) * MapSceneManager.MapData.imgColumnNum;
            if (curPosIndex < tempnum)
                max_row_indexnum = tempnum;
        }
        viewEdgeIndexs.Add(max_row_indexnum);

        return viewEdgeIndexs;
    }

    /// <summary>
    /// Expands the edges into the full rectangle. First it takes the current row from the left edge
    /// to the right edge. Then it repeats that horizontal span for each row from the top edge down
    /// and from the bottom edge up, and sorts the result ascending. Example: index 7 with edges
    /// [5,8,3,11] in a 4-column grid yields 7,6,5,8, then 3,2,1,4, then 11,10,9,12, sorted to 1
    /// through 12.
    /// </summary>
    private List<int> GetViewRectTiledIndexs(int curPosIndex, ArrayList viewEdgeIndexs)
    {
        int[] viewEdgeIndexsNumArr = viewEdgeIndexs.ToArray(typeof(int)) as int[];

        List<int> viewRectTiledIndexs = new List<int>();

        ArrayList getNeedTiledIndexs = new ArrayList();

        if (viewEdgeIndexsNumArr[0] == 0 && viewEdgeIndexsNumArr[1] == 0)
        {
            getNeedTiledIndexs.Add(curPosIndex);
        }
        else if (viewEdgeIndexsNumArr[0] == 0 && viewEdgeIndexsNumArr[1] != 0)
        {
            getNeedTiledIndexs.Add(curPosIndex);
            int num = viewEdgeIndexsNumArr[1] - curPosIndex;
            for (int i = 0; i < num; i++)
            {
                getNeedTiledIndexs.Add(curPosIndex + (i + 1) * 1);
            }
        }
        else if (viewEdgeIndexsNumArr[0] != 0 && viewEdgeIndexsNumArr[1] == 0)
        {
            getNeedTiledIndexs.Add(curPosIndex);
            int num = curPosIndex - viewEdgeIndexsNumArr[0];
            for (int i = 0; i < num; i++)
            {
                getNeedTiledIndexs.Add(curPosIndex - (i + 1) * 1);
            }
        }
        else
        {
            getNeedTiledIndexs.Add(curPosIndex);
            int num_l = curPosIndex - viewEdgeIndexsNumArr[0];
            for (int i = 0; i < num_l; i++)
            {
                getNeedTiledIndexs.Add(curPosIndex - (i + 1) * 1);
            }

            int num_r = viewEdgeIndexsNumArr[1] - curPosIndex;
            for (int i = 0; i < num_r; i++)
            {
                getNeedTiledIndexs.Add(curPosIndex + (i + 1) * 1);
            }
        }

        if (viewEdgeIndexsNumArr[2] != 0)
        {
            // Number of rows above the current one, e.g. (7-3)/4 = 1; temp walks down from the top
            // row.
            int repeatNum = (curPosIndex - viewEdgeIndexsNumArr[2]) / MapSceneManager.MapData.imgColumnNum;
            for (int i = 0; i < repeatNum; i++)
            {
                int temp = viewEdgeIndexsNumArr[2] + i * MapSceneManager.MapData.imgColumnNum;
                getNeedTiledIndexs.Add(temp);
                if (viewEdgeIndexsNumArr[0] == 0)
                {
                    if (viewEdgeIndexsNumArr[1] != 0)
                    {
                        int num_r = viewEdgeIndexsNumArr[1] - curPosIndex;
                        for (int j = 0; j < num_r; j++)
                        {
                            getNeedTiledIndexs.Add(temp + (j + 1) * 1);
                        }
                    }
                }
                else
                {
                    int num_l = curPosIndex - viewEdgeIndexsNumArr[0];
                    for (int j = 0; j < num_l; j++)
                    {
                        getNeedTiledIndexs.Add(temp - (j + 1) * 1);
                    }

                    // When the right edge is 0, num_r is negative and this loop adds nothing, so
                    // only the left span is repeated.
                    int num_r = viewEdgeIndexsNumArr[1] - curPosIndex;
                    for (int j = 0; j < num_r; j++)
                    {
                        getNeedTiledIndexs.Add(temp + (j + 1) * 1);
                    }
                }
            }
        }

        if (viewEdgeIndexsNumArr[3] != 0)
        {
            // Rows below are counted the same way; temp walks up from the bottom row.
            int repeatNum = (viewEdgeIndexsNumArr[3] - curPosIndex) / MapSceneManager.MapData.imgColumnNum;
            for (int i = 0; i < repeatNum; i++)
            {
                int temp = viewEdgeIndexsNumArr[3] - i * MapSceneManager.MapData.imgColumnNum;
                getNeedTiledIndexs.Add(temp);
                if (viewEdgeIndexsNumArr[0] == 0)
                {
                    if (viewEdgeIndexsNumArr[1] != 0)
                    {
                        int num_r = viewEdgeIndexsNumArr[1] - curPosIndex;
                        for (int j = 0; j < num_r; j++)
                        {
                            getNeedTiledIndexs.Add(temp + (j + 1) * 1);
                        }
                    }
                }
                else
                {
                    int num_l = curPosIndex - viewEdgeIndexsNumArr[0];
                    for (int j = 0; j < num_l; j++)
                    {
                        getNeedTiledIndexs.Add(temp - (j + 1) * 1);
                    }

                    int num_r = viewEdgeIndexsNumArr[1] - curPosIndex;
                    for (int j = 0; j < num_r; j++)
                    {
                        getNeedTiledIndexs.Add(temp + (j + 1) * 1);
                    }
                }
            }
        }


        // Sorts the boxed ints ascending before copying them into the typed list.
        getNeedTiledIndexs.Sort();

        int[] getNeedTiledIndexsNumArr = getNeedTiledIndexs.ToArray(typeof(int)) as int[];

        for (int i = 0; i < getNeedTiledIndexsNumArr.Length; i++)
        {
            viewRectTiledIndexs.Add(getNeedTiledIndexsNumArr[i]);
        }

        return viewRectTiledIndexs;
    }

    private Vector2 GetTiledLocalPosByIndex(int indexNum, float width, float height)
    {
        Vector2 newPos = Vector2.zero;
        rowAndCol newRAC = new rowAndCol();
        newRAC = GetIndexRowAndCol(indexNum, MapSceneManager.MapData.imgRowNum, MapSceneManager.MapData.imgColumnNum);
        float offSetWidth = width != 512 ? 170 : 340;
        newPos.x = offSetWidth + (newRAC.col - 1) * 340 - (newRAC.col - 1) * 1;
        newPos.y = 0 - (newRAC.row - 1) * 340;
        return newPos;
    }

    public struct rowAndCol
    {
        public int row;
        public int col;
    }

    /// <summary>
    /// Inverse of GetTiledIndex's formula. Example with 4 columns: for index 7, 7%4=3, so row is
    /// 7/4+1=2 and col is 7-4=3. For index 8, 8%4=0, so row is 2 and col is 4.
    /// </summary>
    private rowAndCol GetIndexRowAndCol(int indexNum, int totalRow, int totalCol)
    {
        rowAndCol newRAC = new rowAndCol();
        int curRow = 0;
        if (indexNum % totalCol != 0)
        {
            curRow = indexNum / totalCol + 1;
        }
        else
        {
            curRow = indexNum / totalCol;
        }
        int curCol = 0;
        curCol = indexNum - (curRow - 1) * totalCol;
        newRAC.row = curRow;
        newRAC.col = curCol;
        return newRAC;
    }

    /// <summary>
    /// Refreshes when forced, or when the player has moved at least half a view from the last
    /// computed center on either axis (integer half, e.g. 640/2=320). Measures from the player
    /// view's position, whereas initMap used the camera's.
    /// </summary>
    private void Updating_Method(bool isForce = false)
    {
        Vector2 curPosInMap = GetPlayerCameraMapPos(ManagerTemplate<PlayerManager>.instance.playerView.transform.position);

        if (isForce || Mathf.Abs(curPosInMap.x - oldViewRectCenterPos.x) >= viewScreenWidth / 2 || Mathf.Abs(curPosInMap.y - oldViewRectCenterPos.y) >= viewScreenHeight / 2)
        {
            FlushMapForm(curPosInMap);
            oldViewRectCenterPos = curPosInMap;
        }
    }

    /// <summary>
    /// The new set is computed first. Then tiles in the old set but not the new one are recycled,
    /// missing tiles are created, and only after that is the old list replaced, because
    /// DeleteOldViewRectMap reads it.
    /// </summary>
    private void FlushMapForm(Vector2 curPos)
    {
        int curPosIndex = GetTiledIndex(curPos);

        List<int> newViewRectMapList = new List<int>();
        newViewRectMapList = GetViewRectTiledIndexs(curPosIndex, GetViewEdgeIndexs(curPosIndex, curPos));

        //删除老的视口外的并不会在隐藏的内容
        DeleteOldViewRectMap(newViewRectMapList);

        for (int i = 0; i < newViewRectMapList.Count; i++)
        {
            if (!dic_info_mapTiles.ContainsKey(newViewRectMapList[i]))
            {
                CreateMapTile(newViewRectMapList[i], i);
            }
        }
        oldViewRectTiledIndexsList = newViewRectMapList;
    }

    private void CreateMapTile(int index, int delayFrame)
    {
        // Pads single-digit indices to two digits: 7 becomes "_07" and 12 stays "_12".
        // MapTileView.ShowTexture parses the part after the underscore back into an int to pick
        // the sprite collection.
        string curIndexStr = index >= 10 ? string.Empty + index : "0" + index;
        string resPath = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo().resId + "_" + curIndexStr;

        MapTilePrefab = Pool.Get(ResConfig.MAP_TILE_VIEW);
        GameObject obj = NGUITools.AddChild(this.map, MapTilePrefab, false);
        MapTileView mapTileScript = obj.GetComponent<MapTileView>();
        mapTileScript.ShowTexture(resPath, index);
        obj.transform.localScale = new Vector3(66.51f, 66.80f, 1);
        dic_info_mapTiles.Add(index, mapTileScript);
    }

    /// <summary>
    /// Recycles tiles from the previous set that are absent from the new one; the ContainsKey check
    /// skips indices that have no live tile.
    /// </summary>
    private void DeleteOldViewRectMap(List<int> newViewRectMapList)
    {
        IList<int> removeIndexs = oldViewRectTiledIndexsList.Except(newViewRectMapList).ToList();

        foreach (int temp in removeIndexs)
        {
            if (dic_info_mapTiles.ContainsKey(temp))
            {
                Pool.Recycle(dic_info_mapTiles[temp].gameObject);
                dic_info_mapTiles.Remove(temp);
            }
        }
    }

    private void CreateTransform()
    {
        // Spawns one pooled transfer view for each transfer template of the current map. Each view
        // goes at the path node given by the absolute values of its rect's xMin and yMax.
        List<TransferTemplate> transList = ManagerTemplate<MapSceneManager>.instance.getCurTransformInfo();
        foreach (TransferTemplate temp in transList)
        {
            GameObject TransPrefab = Pool.Get(ResConfig.TPL_MAP_TRANS_VIEW);
            GameObject TransObj = NGUITools.AddChild(this.map, TransPrefab, false);
            MapTransferView TransInfo = TransObj.GetComponent<MapTransferView>();
            TransInfo.SetData(temp.transferId);
            Rect mapPos = ManagerTemplate<MapSceneManager>.instance.getCurMapTransferRect(temp.transferId);
            Vector3 pos = MapSceneManager.PathGrid.GetPathNodePos(Mathf.Abs((int)mapPos.xMin), Mathf.Abs((int)mapPos.yMax));
            TransObj.transform.position = new Vector3(pos.x, pos.y, 0f);
        }
    }

    // 法坛
    private void CreateMapFire()
    {
        // Each nonzero byte marks that path node index as a fire point. The view is placed there
        // at z 0 and tracked so ResetScene can recycle it.
        byte[] arr = MapSceneManager.MapData.edge;
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] != 0)
            {
                GameObject FirePrefab = Pool.Get(ResConfig.TPL_MAP_FIRE_VIEW);
                GameObject FireObj = NGUITools.AddChild(this.map, FirePrefab, false);
                Vector3 pos = MapSceneManager.PathGrid.GetPathNodePos(i);
                FireObj.transform.position = new Vector3(pos.x, pos.y, 0f);
                FireObj.transform.localScale = new Vector3(1f, 1f, 1f);
                mapFireViewList.Add(FireObj);
            }
        }
    }
    // 创建 安全屋
    private void CreateMapSafePoint()
    {
        // Same scan over safept, placing diamond views.
        byte[] arr = MapSceneManager.MapData.safept;
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] != 0)
            {
                GameObject FirePrefab = Pool.Get(ResConfig.TPL_MAP_DIAMOND_VIEW);
                GameObject FireObj = NGUITools.AddChild(this.map, FirePrefab, false);
                Vector3 pos = MapSceneManager.PathGrid.GetPathNodePos(i);
                FireObj.transform.position = new Vector3(pos.x, pos.y, 0f);
                FireObj.transform.localScale = new Vector3(1f, 1f, 1f);
                mapDiamondViewList.Add(FireObj);
            }
        }
    }

    /// <summary>
    /// Recomputes the view size and camera bounds from the current orthographicSize, snaps the
    /// camera to the player, and forces a tile refresh however far the player has moved.
    /// </summary>
    public void RestCamera()
    {
        CameraInit();
        scri_CameraFollow.ResetPosition(ManagerTemplate<PlayerManager>.instance.avatarData.PlayerView.transform);
        Updating_Method(true);
    }
}
