/*
 * Wires the main HUD's backpack, dungeon and minimap buttons to panel notifications. It swaps the
 * minimap with the dungeon button when asked to show or hide it. It also writes the map name with
 * its line number and toggles the backpack hint.
 */
using UnityEngine;
using PureMVC.Patterns;

public class SubMenuButtonGroup : MonoBehaviour {

    public UIButton btnBackpack;         //开启背包面板按钮

    public UIButton btnMinimap;          //开启最小地图面板按钮

    public UIButton btnMainDun;


    //3D地图功能
    public GameObject MiniMap;
    public UILabel txtmapName;

    public UIButton btnGroup1;
    public MapFunctionController mapFuncCon;
    public GameObject Group2;

    public GameObject hintBackpack;

    /// <summary>
    /// This starts true and is flipped only by MoveMiniMap. ShowMiniMap and HideMiniMap call
    /// MoveMiniMap only when this flag says the state differs.
    /// </summary>
    bool isMiniMapHide = true;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnBackpack).onClick = OnClickbtnBackpack;
        Pool.GetComponent<UIEventListener>(btnMainDun).onClick = OnClickbtnMainDun;


        //3D地图功能
        Pool.GetComponent<UIEventListener>(btnMinimap).onClick = OnClickbtnMiniMap;
    }
    //开启背包面板按
    void OnClickbtnBackpack(GameObject go)
    {
        ShowBackpackHint(false);
        Facade.Instance.SendNotification("BACKPACK_SHOW_PANEL");
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Role/RolePanel_new");
    }
    /// <summary>
    /// 开启任务副本
    /// </summary>
    /// <param name="go"></param>
    void OnClickbtnMainDun(GameObject go)
    {
        ManagerTemplate<TaskManager>.instance.ActiveTaskID = 0;
        Facade.Instance.SendNotification("DUNGEONES_SHOW_PANEL");
    }

    //开启最小地图面板按钮

    void OnClickbtnMiniMap(GameObject go)
    {
        Facade.Instance.SendNotification("MAPNANI_SHOW_PANEL");
    }



    //移动自身控件
    void MoveMiniMap()
    {
        // Nothing happens while the dungeon button is inactive, so Show and Hide then leave the
        // minimap as it is. Otherwise the two objects trade local positions, so the minimap takes
        // the button's place and back again.
        if (btnMainDun.gameObject.activeInHierarchy)
        {
            isMiniMapHide = !isMiniMapHide;
            Vector3 tempPos = btnMainDun.gameObject.transform.localPosition;
            btnMainDun.gameObject.transform.localPosition = MiniMap.gameObject.transform.localPosition;
            MiniMap.gameObject.transform.localPosition = tempPos;

            if (isMiniMapHide)
            {
                MiniMap.gameObject.SetActive(false);
            }
            else
            {
                MiniMap.gameObject.SetActive(true);
            }
        }
    }

    public void ShowMiniMap()
    {
        if (isMiniMapHide)
        {
            MoveMiniMap();
        }
    }

    public void HideMiniMap()
    {
        if (!isMiniMapHide)
        {
            MoveMiniMap();
        }
    }

    public void UpdateMapName(string name)
    {
        string lineStr = TownModule.GetMapLineName() <= 0 ? string.Empty : string.Format("({0}线)", TownModule.GetMapLineName());

        txtmapName.text = "[b]" + name + lineStr;
    }

    public void ShowBackpackHint(bool isShow)
    {
        hintBackpack.SetActive(isShow);
    }
}
