/*
 * Shows one map background tile. ShowTexture stores the tile's index and sprite name and requests
 * its sprite collection asynchronously; the load callback then sets the sprite and positions the
 * tile on the grid. Nothing is shown or moved until that load completes.
 */
using Config;
using DMapInfo = Config.SceneTemplate;
using PrireLin.Loader;
using UnityEngine;

public class MapTileView : MonoBehaviour
{
    public tk2dSprite SP;
    private int TileIndex;
    private string CurTileFileName;

    public string MapResID
    {
        get
        {
            DMapInfo mapInfo = ManagerTemplate<MapSceneManager>.instance.getCurMapInfo();
            string resId = mapInfo.resId.ToString();
            return resId;
        }
        
    }

    public void ShowTexture(string TileFileName, int tileIndex)
    {
        TileIndex = tileIndex;
        AssetsLoader loader = TownModule.loader;
        if(loader != null)
        {
            string st = MapResID + "_collection";
            // The number after the underscore is the 1-based tile index, and tiles are grouped 48
            // per collection: tile 7 gives 6/48=0, the base collection; tile 49 gives 1, so
            // "_collection1".
            int tmpCount = int.Parse(TileFileName.Split('_')[1]);
            int index = Mathf.FloorToInt(((tmpCount - 1) / 48));
            if (index > 0)
            {
                st = st + string.Empty + index;
            }
            // Stored for the callback; calling ShowTexture again before completion makes the
            // earlier callback use the newer name and index.
            CurTileFileName = TileFileName;
            loader.GetObjectAsync(st, new AssetsLoader.OnGetObjectComplete(OnGetObjComp));
        }
    }

    private void OnGetObjComp(object obj1)
    {
        // A failed load leaves the tile without a sprite at its current position.
        if(obj1 == null)
        {
            return;
        }

        SP.SetSprite((obj1 as GameObject).GetComponent<tk2dSpriteCollectionData>(), CurTileFileName);
        transform.localPosition = GetTiledLocalPosByIndex(TileIndex);

    }

    #region 计算位置及长宽
    /// <summary>
    /// Columns step 169 units and rows 170. With 4 columns, index 7 is row 2, col 3, placed at
    /// (338, -170).
    /// </summary>
    private Vector3 GetTiledLocalPosByIndex(int indexNum)
    {
        Vector3 newPos = Vector3.zero;
        MapCreator.rowAndCol newRAC = new MapCreator.rowAndCol();
        newRAC = GetIndexRowAndCol(indexNum, MapSceneManager.MapData.imgRowNum, MapSceneManager.MapData.imgColumnNum);
        newPos.x = (newRAC.col - 1) * 170 - (newRAC.col - 1) * 1;
        newPos.y = -(newRAC.row - 1) * 170;
        return newPos;
    }
    private MapCreator.rowAndCol GetIndexRowAndCol(int indexNum, int totalRow, int totalCol)
    {
        MapCreator.rowAndCol newRAC = new MapCreator.rowAndCol();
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
    #endregion

}
