/*
 * Shows the mount equipment page. On enable, it picks the mount to show: the last entry of the
 * mount-soul list when there is one, otherwise the current mount's config. It stores that mount in
 * MountManager.ChoiceMount, fills the storage grid, draws the mount's equipped items, power and
 * summed properties, and then sends MOUNT_SOUL_REQ. The mediator later calls FillEquipStorage,
 * UpdateMountInfo and UpdateNextMountView when backpack or mount notifications arrive.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Config;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public class NewMountEquipView : UIViewBase, IViewDataUpdate
{
	public UIItemStorage nStorage;

	public GameObject tipsPlace;

	public NewMountShowView nNextMountView;

	public UILabel nDesLabeltxt;

	public UILabel nPowertxt;

	public TextureAssetLoader nMountTex;

	public PropertyContainer nProperty;

	public UISprite nLockSp;

	public List<NewMountEquipSlot> nMountSlotList = new List<NewMountEquipSlot>();

	private MountGetResp _resp;

	private Mountcfg _cfg;

	private QueryMountSoulResp _mountsoulresp;

	private void OnEnable()
	{
		_resp = ManagerTemplate<MountManager>.instance.MountInfo;
		_cfg = ManagerTemplate<MountManager>.instance.GetMountCfg(_resp.cfg_id);
		_mountsoulresp = ManagerTemplate<MountManager>.instance.MountSoulResp;
		// With three souls, for example, souls[2].mount_id replaces the config read from
		// MountInfo.
		if (_mountsoulresp != null && _mountsoulresp.souls.Length > 0)
		{
			_cfg = ManagerTemplate<MountManager>.instance.GetMountCfg(_mountsoulresp.souls[_mountsoulresp.souls.Length - 1].mount_id);
		}
		// Set before drawing so that later mediator refreshes redraw this same mount.
		ManagerTemplate<MountManager>.instance.ChoiceMount = _cfg;
		FillEquipStorage();
		UpdateMountInfo(_cfg);
		PureMVC.Patterns.Facade.Instance.SendNotification(NewMountEquipCommand.NAME, null, "MOUNT_SOUL_REQ");
	}

	public void UpdateNextMountView()
	{
		if (nNextMountView != null)
		{
			nNextMountView.SetInfo();
		}
	}

	/// <summary>
	/// Builds storageSize cells and fills them with new items wrapping each entry's miteminfo. Each
	/// new item gets location i+1, so the grid follows list order (1, 2, 3…) without changing the
	/// original items' locations.
	/// </summary>
	public void FillEquipStorage()
	{
		int storageSize = ManagerTemplate<ItemManager>.instance.storageSize;
		nStorage.Build(storageSize);
		List<InvGameItem> mountEquipItemList = ManagerTemplate<ItemManager>.instance.GetMountEquipItemList();
		List<InvGameItem> list = new List<InvGameItem>();
		for (int i = 0; i < mountEquipItemList.Count; i++)
		{
			InvGameItem invGameItem = new InvGameItem(mountEquipItemList[i].miteminfo);
			invGameItem.location = (short)(i + 1);
			list.Add(invGameItem);
		}
		nStorage.Fill(list);
	}

	public void UpdateMountInfo(Mountcfg cfg)
	{
		nMountTex.SetAsset(cfg.panelResourceId);
		// A mount whose soul isn't open is drawn tinted black with the lock sprite shown.
		if (!ManagerTemplate<MountManager>.instance.IsMountSoulOpen(cfg.id))
		{
			nLockSp.gameObject.SetActive(true);
			nMountTex.GetComponent<UITexture>().color = Color.black;
		}
		else
		{
			nLockSp.gameObject.SetActive(false);
			nMountTex.GetComponent<UITexture>().color = Color.white;
		}
		List<InvGameItem> v_equipItemList = ManagerTemplate<MountManager>.instance.SetCurrentMountEquip(cfg);
		// With no equipment list, only the texture and lock are updated; properties, power and
		// slots keep their previous contents.
		if (v_equipItemList == null)
		{
			return;
		}
		UpdateProperty(v_equipItemList);
		// Sums each item's CalEquipServerPower, flagged by whether an active-add config exists,
		// then truncates the total, so 123.9 shows as "123".
		float totalPower = 0f;
		foreach (InvGameItem item in v_equipItemList)
		{
			bool exInvEquipItem = false;
			if (ManagerTemplate<MountManager>.instance.GetMountEquipActiveAddCfg(item.itemcfg.id) != null)
			{
				exInvEquipItem = true;
			}
			totalPower += ManagerTemplate<ItemManager>.instance.CalEquipServerPower(item, exInvEquipItem);
		}
		nPowertxt.text = ((int)totalPower).ToString();
		if (v_equipItemList.Count == 0)
		{
			if (ManagerTemplate<MountManager>.instance.IsMountSoulOpen(cfg.id))
			{
				nDesLabeltxt.text = "[00ff00]穿戴坐骑装备可提高坐骑属性[-]";
			}
			else
			{
				nDesLabeltxt.text = "[ff0000]激活兽魂后可对该坐骑穿戴装备[-]";
			}
			nDesLabeltxt.gameObject.SetActive(true);
		}
		else
		{
			nDesLabeltxt.gameObject.SetActive(false);
		}
		// Every slot is reset first because refreshSlot skips an unchanged reference, and slots
		// with no matching item must show empty.
		foreach (NewMountEquipSlot nMountSlot in nMountSlotList)
		{
			nMountSlot.RestAllSlot();
		}
		for (int v_index = 0; v_index < nMountSlotList.Count; v_index++)
		{
			foreach (InvGameItem item in v_equipItemList)
			{
				// The server location runs over all mount levels, so slot index = location -
				// ((lv-1)*5) - 1. For example, at lv 3 with location 12, 12 - 10 = 2, which fills slot
				// index 1.
				if (cfg.lv == 1)
				{
					if (item.miteminfo.location == v_index + 1)
					{
						nMountSlotList[v_index].refreshSlot(item);
					}
				}
				else if (item.miteminfo.location - (cfg.lv - 1) * 5 == v_index + 1)
				{
					nMountSlotList[v_index].refreshSlot(item);
				}
			}
		}
	}

	/// <summary>
	/// Deep copy by serialising into memory and reading back; T must be serialisable for
	/// BinaryFormatter.
	/// </summary>
	public static T Clone<T>(T RealObject)
	{
		using (Stream stream = new MemoryStream())
		{
			IFormatter formatter = new BinaryFormatter();
			formatter.Serialize(stream, RealObject);
			stream.Seek(0L, SeekOrigin.Begin);
			return (T)formatter.Deserialize(stream);
		}
	}

	private void UpdateProperty(List<InvGameItem> myMountEquip)
	{
		List<PropertyList> baseProps = new List<PropertyList>();
		List<MountEquipExtraAttrs> extraAttrsList = new List<MountEquipExtraAttrs>();
		foreach (InvGameItem item in myMountEquip)
		{
			MountEquipExtraAttrs mountEquipActiveAddCfg = ManagerTemplate<MountManager>.instance.GetMountEquipActiveAddCfg(item.itemcfg.id);
			if (mountEquipActiveAddCfg != null)
			{
				// Copies are summed so that += below changes only the copies and never the shared
				// config objects; extra-attribute entries come from the cloned object for the same
				// reason.
				mountEquipActiveAddCfg = Clone(mountEquipActiveAddCfg);
				extraAttrsList.Add(mountEquipActiveAddCfg);
			}
			foreach (PropertyList property in item.itemcfg.equipAttr.addProperty)
			{
				// Entries are merged by propertyType: two items giving 10 and 5 of one type become
				// a single entry of 15.
				int index = baseProps.FindIndex((PropertyList e) => e.propertyType == property.propertyType);
				if (index != -1)
				{
					baseProps[index].propertyValue += property.propertyValue;
					continue;
				}
				baseProps.Add(Clone(property));
			}
		}
		List<PropertyList> extraProps = new List<PropertyList>();
		foreach (MountEquipExtraAttrs extraAttrs in extraAttrsList)
		{
			if (extraAttrs == null)
			{
				continue;
			}
			foreach (PropertyList add in extraAttrs.attrs.add)
			{
				PropertyList property2 = add;
				int index = extraProps.FindIndex((PropertyList e) => e.propertyType == property2.propertyType);
				if (index != -1)
				{
					extraProps[index].propertyValue += property2.propertyValue;
					continue;
				}
				extraProps.Add(property2);
			}
		}
		List<PropertyList> shownBaseProps = new List<PropertyList>();
		List<PropertyList> shownExtraProps = new List<PropertyList>();
		foreach (PropertyList baseProp in baseProps)
		{
			string powerKey = baseProp.propertyType;
			// A type containing "min" is looked up under its "max" name. The entry keeps its own
			// type and is shown only when a power config exists and isCanAdd allows it.
			if (powerKey.IndexOf("min") != -1)
			{
				powerKey = powerKey.Replace("min", "max");
			}
			Powercfg powerCfg = ManagerTemplate<PlayerManager>.instance.GetPowerCfg(powerKey);
			if (powerCfg != null && ManagerTemplate<ItemManager>.instance.isCanAdd(powerKey))
			{
				shownBaseProps.Add(baseProp);
			}
		}
		foreach (PropertyList extraProp in extraProps)
		{
			string powerKey = extraProp.propertyType;
			if (powerKey.IndexOf("min") != -1)
			{
				powerKey = powerKey.Replace("min", "max");
			}
			Powercfg powerCfg = ManagerTemplate<PlayerManager>.instance.GetPowerCfg(powerKey);
			if (powerCfg != null && ManagerTemplate<ItemManager>.instance.isCanAdd(powerKey))
			{
				shownExtraProps.Add(extraProp);
			}
		}
		List<ItemManager.ItemProperty> v_myproperty = new List<ItemManager.ItemProperty>();
		v_myproperty = ManagerTemplate<ItemManager>.instance.FormatMountEquipProperty(shownBaseProps, shownExtraProps);
		// Old rows are hidden before the new ones are added, so fewer properties than before leave
		// no stale rows.
		nProperty.HideAllProperty();
		for (int i = 0; i < v_myproperty.Count; i++)
		{
			nProperty.AddProperty(v_myproperty[i].key, v_myproperty[i].value);
		}
	}

	/// <summary>
	/// Ignores its arguments and always returns true.
	/// </summary>
	public bool UpdateData(params object[] args)
	{
		return true;
	}
}
