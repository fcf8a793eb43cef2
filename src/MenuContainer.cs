/*
 * Builds a two-level menu from the two template units. Each Build first destroys every unit the
 * previous Build made. It then adds each base unit followed by its second units, all as siblings
 * under the table or under this object. Finally it repositions the table and calls OnBuildFinish
 * with this object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A two-level menu: Build makes the base entries and, under each, the number of second entries the
/// MenuProperty gives, from the two entry templates; then OnBuildFinish is called.
/// </summary>
public class MenuContainer : MonoBehaviour
{
    public delegate void BuildFinish(GameObject go);

    public MenuUnit baseMenu;
    public MenuUnit secondMenu;
    public UITable table;

    public BuildFinish OnBuildFinish;
    public List<MenuUnit> basemenulist = new List<MenuUnit>();
    public Dictionary<int, List<MenuUnit>> secondmenudic = new Dictionary<int, List<MenuUnit>>();

    /// <summary>
    /// Holds every clone that AddUnit makes. The templates are never added to it, so a rebuild
    /// never destroys them.
    /// </summary>
    private List<GameObject> _built = new List<GameObject>();

    public void Build(MenuProperty property)
    {
        foreach (GameObject go in _built)
        {
            Destroy(go);
        }
        _built.Clear();
        basemenulist.Clear();
        secondmenudic.Clear();
        GameObject parent = table != null ? table.gameObject : gameObject;
        for (int i = 0; i < property.basemenunum; i++)
        {
            MenuUnit baseUnit = AddUnit(parent, baseMenu, "base" + i);
            basemenulist.Add(baseUnit);
            List<MenuUnit> seconds = new List<MenuUnit>();
            // A missing count reads as zero. Example: with basemenunum 2 and secondMenuNumList
            // [3], base0 gets second0_0 to second0_2, and base1 gets an empty list.
            int count = i < property.secondMenuNumList.Count ? property.secondMenuNumList[i] : 0;
            for (int j = 0; j < count; j++)
            {
                seconds.Add(AddUnit(parent, secondMenu, "second" + i + "_" + j));
            }
            secondmenudic[i] = seconds;
        }
        if (table != null)
        {
            table.Reposition();
        }
        if (OnBuildFinish != null)
        {
            OnBuildFinish(gameObject);
        }
    }

    private MenuUnit AddUnit(GameObject parent, MenuUnit template, string name)
    {
        GameObject go = NGUITools.AddChild(parent, template.gameObject);
        go.name = name;
        go.SetActive(true);
        _built.Add(go);
        return go.GetComponent<MenuUnit>();
    }
}
