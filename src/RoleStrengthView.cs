/*
 * Lists strength-suit tiers as rows cloned from a template, rebuilding on enable and on each
 * EQUIPMENT_UPDATE. SetInfo reads the config list and counts pieces per tier through ItemManager.
 * It reuses rows from RoleList by index and creates only the missing ones.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;

public class RoleStrengthView : UIViewBase{
	public GameObject nItem;

	private List<Config.DataStrenSuit> MyStrengthListCfg;

	private List<RoleStrengthItem> RoleList = new List<RoleStrengthItem>();
	void Start()
	{
		nItem.SetActive(false);
	}

	void OnDisable()
	{
		EventManager.instance.RemoveEventListener(EventManager.instance, "EQUIPMENT_UPDATE", UpdateEquipList);
	}

	void OnEnable()
	{
		EventManager.instance.AddEventListener(EventManager.instance, "EQUIPMENT_UPDATE", UpdateEquipList);
		this.SetInfo();
	}

	private void UpdateEquipList(params object[] args)
	{
		this.SetInfo();
	}

	// 设置item数据
	private void SetInfo()
	{
		MyStrengthListCfg = ManagerTemplate<ItemManager>.instance.GetStrSuitCfgList();
		if (null != MyStrengthListCfg)
		{
			for (int i = 0; i < MyStrengthListCfg.Count; ++i)
			{
				GameObject obj = null;
				RoleStrengthItem data = null;
				int count = ManagerTemplate<ItemManager>.instance.CalStrCountByLv(MyStrengthListCfg[i].stren);
				// New rows stack below the template at 118 units per index, so index 2 sits 236
				// lower.
				if (i >= RoleList.Count)
				{
					Vector3 pos = nItem.transform.localPosition;
					pos.y = pos.y - 118 * i;
					obj = Instantiate(nItem) as GameObject;
					data = obj.GetComponent<RoleStrengthItem>();
					obj.transform.parent = nItem.transform.parent;
					obj.transform.localScale = nItem.transform.localScale;
					obj.transform.localPosition = pos;
					RoleList.Add(data);
				}
				else
				{
					obj = RoleList[i].gameObject;
					data = RoleList[i];
				}
				// Reused rows are reactivated before being refilled.
				obj.SetActive(true);
				data.SetInfo(count, MyStrengthListCfg[i]);
			}
		}
	}
}
