/*
 * Repositions every UITable in tablelist, in list order, when UpdateAllTable is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITableSupporter : MonoBehaviour {
	
	public List<UITable>  tablelist = new List<UITable>();
	
	public void UpdateAllTable()
	{
		foreach(UITable tb in tablelist)
		{
			tb.Reposition();
		}
	}
}
