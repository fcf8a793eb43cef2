/*
 * Builds the background frame of a panel. It adds a ClonePrefab to its own GameObject, gives it an
 * object type chosen from panelType, and asks it for a PanelBG. It then initialises the PanelBG
 * with the title, the parent transform, the width, the height and the close-button flag. Awake
 * runs this setup only when the object has a parent. ReCreate removes the PanelBG and the
 * ClonePrefab, then runs Awake again. OnClose, SetBtActive and SetTitle pass their values to the
 * PanelBG once it exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// BGTemplate 面板支持类
/// </summary>
public class BGTemplate : MonoBehaviour
{
    public enum PanelType
    {
        Panel,	///	主面板
        Dialog,	///	弹出对话框
        Panel2,	///	面板类
    }

    /// <summary>
    /// 枚举 背景样式ID
    /// </summary>
    public PanelType panelType;
    Transform parent;

    /// <summary>
    /// 面板大小Width
    /// </summary>
    public int width = 1280;

    /// <summary>
    /// 面板大小Height
    /// </summary>
    public int height = 720;

    /// <summary>
    /// 面板标题内容
    /// </summary>
    public string titleText;

    /// <summary>
    /// 面板层级
    /// </summary>
    public int depth;

    public bool btActive = true;


    PanelType lastPanelType;
    
    int lastWidth = 1280;
    int lastHeight = 720;

    string lastTitleText;

    PanelBG panelBG;

    bool skipFirst = true;

    private static List<Tuple<int, int, int>> paramsList = new List<Tuple<int, int, int>> {
        Tuple<int,int ,int>.Create(1280,720, 10) , 
        Tuple<int,int ,int>.Create(600, 400, 20),
        Tuple<int,int ,int>.Create(600, 720, 10) , 
    };


    /// <summary>
    /// 用此  关闭
    /// </summary>
    public System.Action OnClose
    {
        // Before InitPanel has produced a PanelBG, this returns null and the setter discards the
        // value.
        get
        {
            return panelBG != null ? panelBG.OnClose : null;
        }
        set
        {
            if (panelBG != null)
            {
                panelBG.OnClose = value;
            }
        }
    }

    public void SetBtActive(bool f)
    {
        if (panelBG)
        {
            panelBG.SetBtActive(f);
        }
    }

    /// <summary>
    /// The parent is cached on first success and later passed to PanelBG.Init. When the object is a
    /// scene root, the error is logged and false is returned, so Awake builds nothing.
    /// </summary>
    bool InitParent()
    {
        if (parent != null)
        {
            return true;
        }
        parent = this.gameObject.transform.parent;
        if (parent != null)
        {
            return true;
        }
        DaltaVo.LogError("can't find Panel", string.Empty);
        return false;
    }

    /// <summary>
    /// Records the current panelType in lastPanelType, then builds the background only when a
    /// parent was found.
    /// </summary>
    [ContextMenu("Execute")]
    void Awake()
    {
       
        lastPanelType = panelType;
        if (!InitParent())
        {
            return;
        }

        InitPanel(gameObject);
    }

    void InitPanel(GameObject gameObject)
    {
        // If a ClonePrefab is already on the object, the error is logged and setup stops, so a
        // second background is never stacked on the first. ReCreate avoids this case by calling
        // Clear first.
        if (gameObject.GetComponent<ClonePrefab>())
        {
            DaltaVo.LogError("heighLevle:     BGTemp    InitPanel    Error!!!!!!!!!!!!!!!!!!        ClonePrefab  init  exist!!         :" + gameObject.gameObject.transform.parent.gameObject.name, string.Empty);
            return;
        }
        ClonePrefab cp = Pool.GetComponent<ClonePrefab>(gameObject);
        // With nStartInit false, ClonePrefab.Start does not create a view on its own.
        // GetObject(false) below then skips the type lookup and creates the view from nType and
        // nTypePath.
        cp.nStartInit = false;
        cp.nType = GetObjectType();
        panelBG = cp.GetObject<PanelBG>(false);
        panelBG.OnClose = OnClose;
        RefreshPanelBG();
    }

    UIManager.ObjectType GetObjectType()
    {
        
        
        // Any value outside the three named members falls back to the dialog type.
        switch (panelType)
        {
            case PanelType.Panel:
                return UIManager.ObjectType.OT_PANEL;
            case PanelType.Dialog:
                return UIManager.ObjectType.OT_DIALOG;
            case PanelType.Panel2:
                return UIManager.ObjectType.OT_PANEL2;
            default:
                return UIManager.ObjectType.OT_DIALOG;
        }
    }

    void RefreshPanelBG()
    {
        if (panelBG == null)
        {
            return;
        }
        panelBG.Init(titleText, parent, width, height);
        panelBG.SetBtActive(btActive);
    }

    /// <summary>
    /// The title is stored even when no PanelBG exists yet, so the next RefreshPanelBG uses it.
    /// Otherwise the PanelBG is rebuilt with the same width, height and button flag.
    /// </summary>
    public void SetTitle(string title)
    {
        titleText = title;
        if (panelBG == null)
        {
            return;
        }
        panelBG.Init(titleText, parent, width, height);
        panelBG.SetBtActive(btActive);
    }

    void RefreshLast()
    {
        lastWidth = width;
        lastHeight = height;
        lastTitleText = titleText;
    }

    void Draw()
    {
        
    }

    void ResetDraw()
    {
        
    }
   
    /// <summary>
    /// Clear must run first; otherwise the ClonePrefab guard in InitPanel would stop the rebuild.
    /// </summary>
    public void ReCreate()
    {
        Clear();
        Awake();
    }

    /// <summary>
    /// Uses DestroyImmediate, so the first PanelBG on this object or its children, and the
    /// ClonePrefab, are gone before Awake runs again in ReCreate.
    /// </summary>
    [ContextMenu("Clear")]
    void Clear()
    {
        PanelBG pb = GetComponentInChildren<PanelBG>();
        ClonePrefab cp = GetComponent<ClonePrefab>();

        if (pb != null)
        {
            DestroyImmediate(pb.gameObject);
        }
        if (cp != null)
        {
            DestroyImmediate(cp);
        }
    }

}
