/*
 * Shows one fashion entry in the list and reports clicks on it. Refresh stores the server state
 * and the config row together, picks the sprite by player sex and shows the time-limit, equipped
 * and activatable markers. OnClick posts that same pair as FASHION_CHOOSE_ITEM. Coroutines drive
 * the UIToggle on this object after a short frame delay.
 */
using UnityEngine;
using System.Collections;
using PrireLin.Managers;
using LocalModels.Bean;
using LocalModels;
using PureMVC.Patterns;
using System.Collections.Generic;

public class FashionItemData
{
	public NetProtocol.FashionInfo _info;
	public Config.FashionData _data;
}

//时装元素 脚本
public class FashionItem : MonoBehaviour
{
	public UISprite icon;
	public UILabel itemName;
	public GameObject go_limit;
	public GameObject go_hasEquipped;
	public GameObject go_active;
	public GameObject go_choosed;
	
	private UIToggle toggle;
	void Awake()
	{
		toggle = GetComponent<UIToggle>();
	}
	
	void OnEnable()
	{
		StartCoroutine(SetChooseFalse());
	}
	
	/// <summary>
	/// Runs one frame after enabling. optionCanBeNone is raised only around the assignment so the
	/// toggle may turn off, then restored.
	/// </summary>
	IEnumerator SetChooseFalse()
	{
		yield return null;
		if(toggle.value)
		{
			toggle.optionCanBeNone = true;
			toggle.value = false;
			toggle.optionCanBeNone = false;
		}
	}
	
	public void SetChooseTrue()
	{
		StartCoroutine(setChooseTrue());
	}
	
	/// <summary>
	/// Waits two frames, one more than the clear started by OnEnable, so a row enabled and chosen
	/// in the same frame ends up selected.
	/// </summary>
	IEnumerator setChooseTrue()
	{
		yield return null;
		yield return null;
		if(!toggle.value)
		{
			toggle.optionCanBeNone = true;
			toggle.value = true;
			toggle.optionCanBeNone = false;
		}
	}
	
	private FashionItemData datas = new FashionItemData();
	
	public void Refresh(NetProtocol.FashionInfo info,Config.FashionData data)
	{
		datas._info = info;
		datas._data = data;
		
		if(PlayerManager.instance.player.sex == 1)
		{
			icon.spriteName = data.manGoodsShowId;
		}
		else
		{
			icon.spriteName = data.womanGoodsShowId;
		}
		itemName.text = data.name;
		
		go_limit.gameObject.SetActive(info.status == (int)NetProtocol.CommonState.CS_TIMELIMIT);
		go_hasEquipped.gameObject.SetActive(info.is_dress == 1);
		// Shows the marker when a time condition is met on an inactive item, or a forever
		// condition is met while the item is inactive or time-limited.
		go_active.gameObject.SetActive((info.is_cond_time_status ==1 && info.status ==(int)NetProtocol.CommonState.CS_NO_ACTIVE)||(info.is_cond_forever_status == 1 && (info.status ==(int)NetProtocol.CommonState.CS_NO_ACTIVE || info.status == (int)NetProtocol.CommonState.CS_TIMELIMIT)));
		
		if(datas._info.status == (int)NetProtocol.CommonState.CS_NO_ACTIVE)
		{
			icon.color = colorInactive;
		}
		else
		{
			icon.color = colorActive;
		}
	}
	
	void OnClick ()
    {
		//设置点击选择 数据 等
		PureMVC.Patterns.Facade.Instance.SendNotification("FASHION_CHOOSE_ITEM", datas);
    }
	
	Color colorActive = new Color(255, 255, 255);
	Color colorInactive = new Color(0, 0, 0);
}
