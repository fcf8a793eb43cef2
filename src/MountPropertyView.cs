/*
 * Renders a mount soul's attributes using a reusable pool of PropertyUnit rows. RefreshView first
 * blanks and hides every pooled row. It then turns the soul's attribute list and its soul
 * attribute list into dictionaries keyed by display text, and creates new rows only when the pool
 * is too short. Each row shows the value followed by the matching soul bonus.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;


public class MountPropertyView : MonoBehaviour {

	public GameObject propertyUIItemTemplet;//属性项模板
	public UIGrid itemGridParent;//属性项摆放的容器
	//显示的属性项列表
	List<PropertyUnit> propertyItemUIList=new List<PropertyUnit> ();

	// Use this for initialization
	void Start () {
		
	}

	public void RefreshView(MountSoulData curSoulData)
	{
		foreach(var item in propertyItemUIList)
		{
			item.SetPropertyDirectly("", "");
			item.gameObject.SetActive(false);
		}
		if(curSoulData == null)
			return;
		// The list is copied before Reverse so curSoulData.attrs keeps its order; entries are then
		// added to dic back to front.
		List<NetProtocol.PlayerChangeInt64> tempPPF = new List<NetProtocol.PlayerChangeInt64>(curSoulData.attrs);
		tempPPF.Reverse ();
		Dictionary<string,Tuple<int,int>> dic= GetProperDict(tempPPF.ToArray());
		Dictionary<string,Tuple<int,int>> PPFdic= GetProperDict(curSoulData.soul.attrs);
		int index=0;
		foreach(var item in dic)
		{
			PropertyUnit ui=null;
			if(propertyItemUIList.Count>index)
			{
				ui=propertyItemUIList[index];
			}
			else
			{
				GameObject itemObj=NGUITools.AddChild(itemGridParent.gameObject,propertyUIItemTemplet);
				ui=itemObj.GetComponent<PropertyUnit>();
				propertyItemUIList.Add(ui);
			}
			index++;
			ui.gameObject.SetActive(true);
			// A nonzero max marks a range, shown as "min-max +(min-max)"; otherwise the row reads
			// "value +value". Every key must also exist in PPFdic, or the indexer throws.
			if(item.Value.Item2>0)
			{
				ui.SetPropertyDirectly(item.Key, item.Value.Item1+"-"+item.Value.Item2 + " [00ff00]+("+PPFdic[item.Key].Item1+"-"+PPFdic[item.Key].Item2+")");
			}
			else
			{
				ui.SetPropertyDirectly(item.Key, item.Value.Item1 + "  [00ff00]+" + PPFdic[item.Key].Item1);
			}
			
		}
		itemGridParent.Reposition();
	}
	
	/// <summary>
	/// Merges min/max attribute pairs into one entry. Names containing "min" fill Item1 and names
	/// containing "max" fill Item2, both under the OTManager text of the name with that word
	/// replaced by "p". Other names look up "p_"+name and fill Item1. A later duplicate overwrites
	/// the earlier value.
	/// </summary>
	Dictionary<string,Tuple<int,int>> GetProperDict(NetProtocol.PlayerChangeInt64[] playerChangeInt64){
		Dictionary<string,Tuple<int,int>> dic=new Dictionary<string, Tuple<int, int>>();
		for(int i=0;i<playerChangeInt64.Length;++i)
		{
			NetProtocol.PlayerChangeInt64 property=playerChangeInt64[i];
			string name=((PlayerProperty.IntPropertyUpdateType)property.index).ToString();
			string key=string.Empty;
			if(name.IndexOf("min")!=-1)
			{
				key=OTManager.instance.GetOT(name.Replace("min","p"));
				if(!dic.ContainsKey(key))
				{
					dic.Add(key,Tuple<int,int>.Create((int)property.data,0));
				}
				else
				{
					dic[key].Item1=(int)property.data;
				}
			}
			else if(name.IndexOf("max")!=-1)
			{
				key=OTManager.instance.GetOT(name.Replace("max","p"));
				if(!dic.ContainsKey(key))
				{
					dic.Add(key,Tuple<int,int>.Create(0,(int)property.data));
				}
				else
				{
					dic[key].Item2=(int)property.data;
				}
			}
			else
			{
				key=OTManager.instance.GetOT("p_"+name);
				if(!dic.ContainsKey(key))
				{
					dic.Add(key,Tuple<int,int>.Create((int)property.data,0));
				}
				else
				{
					dic[key].Item1=(int)property.data;
				}
			}
		}
		return dic;
	}

}
