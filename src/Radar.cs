/*
 * Minimap radar for the hero. Start sets the grid-to-UI scales, caches the player view and listens
 * for HERO_DIRECTION_CHANGE, which rotates FoucusPoint to one of eight facings; OnDestroy removes
 * that listener. Detect places one pooled dot per other player inside the hero's sight area at
 * their grid offset from the hero, hides unused dots and writes the hero's grid column and row
 * into CurrentPos. InitRadar must have run before Detect, since Detect reads meVO.
 */
using PrireLin.Managers;
using System.Collections.Generic;
using UnityEngine;

public class Radar : MonoBehaviour
{
    /// <summary>
    /// ME, meVO and pathGrid are cached once by InitRadar from the player view and the scene's
    /// "PathGrid" object.
    /// </summary>
    GameObject ME;
    PlayerVO meVO;
    PathGridComponent pathGrid;
    public UILabel CurrentPos;

    private GameObject Player;
    public GameObject FoucusPoint;

    /// <summary>
    /// Grid-to-UI scale factors set in Start; a grid offset of (1,2) places a dot at about (4.27,
    /// 8.52) local units.
    /// </summary>
    private float ScaleX;
    private float ScaleY;
    public float RaderRange = 1.0f;

    /// <summary>
    /// Rotations about z for the eight facings, stepping by -45 degrees from north.
    /// </summary>
    private Vector3 NORTH = new Vector3(0, 0, 0);
    private Vector3 NORTHEAST = new Vector3(0, 0, -45);
    private Vector3 EAST = new Vector3(0, 0, -90);
    private Vector3 SOUTHEAST = new Vector3(0, 0, -135);
    private Vector3 SOUTH = new Vector3(0, 0, -180);
    private Vector3 SOUTHWEST = new Vector3(0, 0, -225);
    private Vector3 WEST = new Vector3(0, 0, -270);
    private Vector3 NORTHWEST = new Vector3(0, 0, -315);

    List<GameObject> PointList = new List<GameObject>();
    int maxViewPoint = 10;

    void Start()
    {
        ScaleX = 4.266667f;
        ScaleY = 4.260355f;

        InitRadar();

        // Subscribed after InitRadar has cached the player; OnDestroy removes the same handler.
        EventManager.instance.AddEventListener(EventManager.instance, "HERO_DIRECTION_CHANGE", _OnUpdateFocusDirection);
    }

    void OnDestroy()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, "HERO_DIRECTION_CHANGE", _OnUpdateFocusDirection);
    }

    void _OnUpdateFocusDirection(params object[] args)
    {
        // The event arguments are ignored and the facing is read from PlayerManager; a value not
        // listed leaves FoucusPoint as it is.
        PlayerAniConifg.directionStatus direction = PlayerManager.instance.GetPlayerDirection();
        switch (direction)
        {
            case PlayerAniConifg.directionStatus.NORTH:
                FoucusPoint.RotateTo(NORTH, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.NORTHEAST:
                FoucusPoint.RotateTo(NORTHEAST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.EAST:
                FoucusPoint.RotateTo(EAST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.SOUTHEAST:
                FoucusPoint.RotateTo(SOUTHEAST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.SOUTH:
                FoucusPoint.RotateTo(SOUTH, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.SOUTHWEST:
                FoucusPoint.RotateTo(SOUTHWEST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.WEST:
                FoucusPoint.RotateTo(WEST, 0, 0);
                break;
            case PlayerAniConifg.directionStatus.NORTHWEST:
                FoucusPoint.RotateTo(NORTHWEST, 0, 0);
                break;
        }
    }

    void InitRadar(params object[] args)
    {
        // Needs a player view carrying PlayerVO and a GameObject named "PathGrid"; GameObject.Find
        // returns null when none exists, and GetComponent on it then throws.
        ME = PlayerManager.instance.playerView;
        meVO = ME.GetComponent<PlayerVO>();
        GameObject path_grid = GameObject.Find("PathGrid");
        pathGrid = path_grid.GetComponent<PathGridComponent>();
        Player = PlayerManager.instance.playerView;
    }

    /// <summary>
    /// The dots are reused by index: the first count entries of PointList are moved and shown, and
    /// the rest are hidden by RefreshRadar. Dots are never returned to the pool, so PointList only
    /// grows.
    /// </summary>
    void Detect()
    {
        if (Player == null)
        {
            return;
        }

        List<MapAvatarData> scenePlayers = MapAvatarManager.instance.getScenePlayers(true);
        int count = 0;
        foreach (MapAvatarData map_data in scenePlayers)
        {
            // Skips null entries and the hero, matched by playerID.
            if (map_data == null || map_data.PlayerVO.playerID == meVO.playerID)
            {
                continue;
            }

            // Sight is tested on toGridPos, while the dot is placed from curGridPos.
            if (PlayerManager.instance.IsInHeroSightArea(map_data.PlayerVO.toGridPos))
            {
                var player_grid_pos = map_data.PlayerVO.curGridPos;
                var ME_grid_pos = meVO.curGridPos;

                // Offset from the hero in grid cells, e.g. another player at (12,8) with the hero
                // at (10,9) gives (2,-1), about (8.53, -4.26) after scaling.
                var grid_diff = player_grid_pos - ME_grid_pos;
                var p = new Vector3(grid_diff.x * ScaleX, grid_diff.y * ScaleY, 0);
                if (count < PointList.Count && PointList.Count != 0)  //如果Detect车上了一个已经存在的点，则使用已经存在的点
                {
                    PointList[count].transform.localPosition = p;
                }
                else
                {
                    // A new dot is taken from the pool with this transform passed as parent and
                    // appended, so its index equals count.
                    GameObject newpoint = Pool.Get("UI/Prefab/MapNavi/RadarPoint", this.transform);
                    PointList.Add(newpoint);
                    newpoint.transform.localPosition = p;
                }
                // A reused dot may have been hidden by an earlier RefreshRadar, so it is
                // reactivated here.
                if (!PointList[count].activeInHierarchy)
                {
                    PointList[count].SetActive(true);
                }
                count++;
            }
        }
        // count is the number of dots in use; the rest are hidden before the hero's cell is shown.
        RefreshRadar(count);
        PlayerPos(Player.transform.position);
    }


    void RefreshRadar(int count)
    {
        // E.g. with 5 dots and count 3, dots 3 and 4 are hidden.
        for (int i = count; i < PointList.Count; i++)
        {
            if (PointList[i].activeInHierarchy)
            {
                PointList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the static MapSceneManager.PathGrid, not the pathGrid field cached in InitRadar, and
    /// leaves the label unchanged when it is null.
    /// </summary>
    void PlayerPos(Vector3 place)
    {
        if (MapSceneManager.PathGrid != null)
        {
            // The world position becomes a cell index, and the label shows that cell's column as X
            // and row as Y.
            int index = MapSceneManager.PathGrid.GetCellIndex(place);
            float x = MapSceneManager.PathGrid.GetColumn(index);
            float y = MapSceneManager.PathGrid.GetRow(index);

            CurrentPos.text = "X:" + x + ", Y:" + y;
        }
    }
}
