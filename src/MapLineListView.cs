/*
 * Keeps one LineUnit row per line in a received outdoor line list, growing the row pool under an
 * NGUI grid when needed and hiding rows that have no line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class MapLineListView : MonoBehaviour
{
    public GameObject LineUnitTemplate;
    public UIGrid grid;

    List<LineUnit> lineUnitlist = new List<LineUnit>();
    public void FillLinesList(NetProtocol.OutdoorLineInfo info)
    {
        NetProtocol.LineInfo[] lines = info.lines;
        // Rows are created only when the pool is short and are never removed. With 3 rows and 5
        // lines, 2 rows are added; a later list of 2 lines then hides rows 2 to 4.
        if (lineUnitlist.Count < lines.Length)
        {
            int num = lines.Length - lineUnitlist.Count;

            for (int i = 0; i < num; i++)
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, LineUnitTemplate);
                LineUnit unit = go.GetComponent<LineUnit>();
                lineUnitlist.Add(unit);
            }
            grid.Reposition();
        }

        for (int i = 0; i < lineUnitlist.Count; ++i)
        {
            if (i < lines.Length)
            {
                // Every shown row receives its own line plus the same chapter from the message.
                lineUnitlist[i].UpdateLineInfo(lines[i],info.chapter);
                lineUnitlist[i].gameObject.SetActive(true);
            }
            else
            {
                lineUnitlist[i].gameObject.SetActive(false);
            }
        }
    }
}
