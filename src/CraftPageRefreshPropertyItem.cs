/*
 * Displays one random property of an item at a fixed index and records that index as the chosen
 * property when clicked. CraftPageRefresh later reads the choice from
 * CraftManager.instance.nChooseProperty. An index past the item's property list marks the row
 * empty. The first slot's row (isFirst 1) shows a placeholder, and other rows hide.
 */
using UnityEngine;
using NetProtocol;
using PrireLin.Managers;


public class CraftPageRefreshPropertyItem : MonoBehaviour {
	public UIToggle nTogglebt;
	public UIButton nClickBt;
	public UILabel nPropertyLabel;

	public byte nisFirst;
	public bool isEmpty = false;
	private int indexinfo;

	void Start () 
	{
		if(nClickBt != null)
		{
			Pool.GetComponent<UIEventListener>(nClickBt).onClick = ChoosePropertyBt;
		}
	}

	private void ChoosePropertyBt(GameObject go)
	{
		CraftManager.instance.nChooseProperty = indexinfo;
	}
	

	public void SetInfo(InvGameItem item,int index,byte isFirst)
	{		
		if(item !=null)
		{
			indexinfo = index;
			nisFirst = isFirst;
			RandPropertyList propertylist;
			
			string information = string.Empty;

			if(item.miteminfo != null)
			{
				nTogglebt.gameObject.SetActive(true);

				if(index < item.miteminfo.rand_property_list.Length)
				{
					propertylist = item.miteminfo.rand_property_list[index];

					// A null entry leaves the label text unchanged but still marks the row as not
					// empty.
					if(propertylist != null )
					{
						PlayerProperty.IntPropertyUpdateType tmpinfo = (PlayerProperty.IntPropertyUpdateType)propertylist.key;
						string tmpchar = tmpinfo.ToString().Insert(0,"p_");
						information += ManagerTemplate<ItemManager>.instance.GetColorRandomProperty(propertylist.is_best)
							+ OTManager.instance.GetOT(tmpchar);
						// The value follows the name directly, and [-] closes the colour opened by
						// GetColorRandomProperty.
						information += propertylist.value.ToString() +"[-]";
						nPropertyLabel.text = information;
						nPropertyLabel.gameObject.SetActive(true);

						base.gameObject.SetActive(true);
					}
						
					isEmpty = false;
				}
				else
				{
					nPropertyLabel.text = isFirst == 1?"空" : string.Empty;
					isEmpty = true;

					if(isFirst != 1)
					{
						base.gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
