/*
 * Keeps one row per property title under an NGUI grid, making a row from propertyTemplate the
 * first time a title is seen and reusing that row afterwards. Rows are found by title in
 * propertydic and also kept in progolist so they can all be hidden at once; a hidden row shows
 * again when its title is added again.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;

public class PropertyContainer : MonoBehaviour
{
    public GameObject propertyTemplate;

    public UIGrid grid;

    /// <summary>
    /// Maps each title to its row, so adding a known title updates its row instead of adding a
    /// second one.
    /// </summary>
    private Dictionary<string, PropertyUnit> propertydic = new Dictionary<string, PropertyUnit>();

    public List<GameObject> progolist = new List<GameObject>();

    public void HideAllProperty()
    {
        foreach(GameObject go in progolist)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Empties only the title lookup; the child objects and progolist stay, so a title added after
    /// this gets a new row.
    /// </summary>
    public void Clear()
    {
        propertydic.Clear();
    }

    public void AddProperty(string title, string value)
    {
        if (!propertydic.ContainsKey(title))
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, propertyTemplate);
            progolist.Add(go);
            PropertyUnit unit = go.GetComponent<PropertyUnit>();
            propertydic.Add(title, unit);
            unit.SetPropertyDirectly(title, value);
        }
        else
        {
            propertydic[title].gameObject.SetActive(true);
            propertydic[title].SetPropertyDirectly(title, value);
        }
        // Runs after every add so a new or reactivated row is laid out with the others.
        grid.Reposition();
    }
    public void AddCompareProperty(string title, string value, int compareResult, string comparevalue)
    {
        string icon = string.Empty;
        // Only 1 and -1 set an icon and prefix comparevalue with an NGUI colour tag, green or red;
        // 0 or any other value passes an empty icon and the plain text.
        switch (compareResult)
        {
            case 0:
                break;
            case 1:
                icon = "JS_BJ_04";//up
                comparevalue =  "[00ff00]" + comparevalue;
                break;
            case -1:
                icon = "JS_BJ_05";//down
                comparevalue = "[ff0000]" +comparevalue;
                break;
        }
        if (!propertydic.ContainsKey(title))
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, propertyTemplate);
            progolist.Add(go);
            PropertyUnit unit = go.GetComponent<PropertyUnit>();
            propertydic.Add(title, unit);
            unit.SetCompreProperty(title, value, icon, comparevalue);
        }
        else
        {
            propertydic[title].gameObject.SetActive(true);
            propertydic[title].SetCompreProperty(title, value, icon, comparevalue);
        }
        grid.Reposition();
    }
}
