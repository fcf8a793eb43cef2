using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A panel of tabs: a subclass names the tabs (btnNameList) and the view prefab of each
/// (btnViewPathList) before _FirstInit; each tab button shows its view (made by ClonePrefab).
/// </summary>
public class NavigationPanel : Panel
{
    public GameObject btnTmplet;
    public UIGrid btnGrid;
    public GameObject viewCon;
    public GameObject cloneTmplet;

    protected string[] btnNameList = new string[0];
    protected string[] btnViewPathList = new string[0];
    protected List<UIButton> btnList = new List<UIButton>();
    protected List<GameObject> viewList = new List<GameObject>();

    protected override void _FirstInit()
    {
        for (int i = 0; i < btnNameList.Length && i < btnViewPathList.Length; i++)
        {
            GameObject btn = NGUITools.AddChild(btnGrid.gameObject, btnTmplet);
            btn.GetComponent<UIButton>().SetButtonLabel(btnNameList[i]);
            btnList.Add(btn.GetComponent<UIButton>());

            GameObject view = NGUITools.AddChild(viewCon, cloneTmplet);
            view.GetComponent<ClonePrefab>().nTypePath = btnViewPathList[i];
            btn.GetComponent<UIToggledObjects>().activate.Add(view);
            viewList.Add(view);
        }
        btnTmplet.SetActive(false);
        cloneTmplet.SetActive(false);
        btnGrid.Reposition();
    }
}
