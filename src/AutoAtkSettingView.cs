/*
 * Lets the player edit the auto-attack settings held in SettingManager.instance.autoAtkData,
 * covering HP/MP protection, pickup filters, chosen recovery items and auto-attack skills. Start
 * loads the stored values into the sliders and toggles and builds one toggle per configured skill.
 * OnEnable shows the stored recovery items, and OnDisable writes every control back through
 * OnSaveSetting. The HP and MP item buttons record curType and send SHOW_SELECT_PANEL. The
 * mediator later calls setItem with the picked item, and curType decides which slot receives it.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;

public class AutoAtkSettingView : MonoBehaviour {
	

    public UISlider LimitHPSlider;
    public UISlider LimitMPSlider;
    //开启血量保护
    public UIToggle HPProtectTog;
    //开启蓝量保护
    public UIToggle MPProtectTog;
    //开启捡物
    public UIToggle PickAllItemTog;
    //捡金币
    public UIToggle PickCoinItemTog;
    //捡装备
    public UIToggle PickEquipItemTog;
    //捡宝石碎片
    public UIToggle PickStoneItemTog;
    //捡药品
    public UIToggle PickMedicItemTog;

	public UIToggle TogSkillTemplate;
	public UILabel TxtSkillInfo;
	public UITable SkillTogsTable;

    //HP使用物品
    public UIButton BtnUseHP;
    //MP使用物品
    public UIButton BtnUseMP;

    public SettingItemView ItemHP;//区分血药
    public SettingItemView ItemMP;//区分蓝药

    /// <summary>
    /// Set to "HP" or "MP" by the item buttons. While it is empty, or any value other than "HP",
    /// setItem falls through to the MP branch.
    /// </summary>
    private string curType = string.Empty;//血药蓝药
	// Use this for initialization
	void Start () {

        LimitMPSlider.value = SettingManager.instance.autoAtkData.LimitMPValue;
        LimitHPSlider.value = SettingManager.instance.autoAtkData.LimitHPValue;
        // Stored flags are ints where 1 means on, and any other value loads as false.
        // OnSaveSetting writes them back as 0 or 1.
        HPProtectTog.value = SettingManager.instance.autoAtkData.IsHPProtected == 1 ? true : false;
        MPProtectTog.value = SettingManager.instance.autoAtkData.IsMPProtected == 1 ? true : false;
        PickAllItemTog.value = SettingManager.instance.autoAtkData.IsPickAllItem == 1 ? true : false;
        PickStoneItemTog.value = SettingManager.instance.autoAtkData.IsPickStone == 1 ? true : false;
        PickMedicItemTog.value = SettingManager.instance.autoAtkData.IsPickMedic == 1 ? true : false;
        PickCoinItemTog.value = SettingManager.instance.autoAtkData.IsPickCoin == 1 ? true : false;
        PickEquipItemTog.value = SettingManager.instance.autoAtkData.IsPickEquip == 1 ? true : false;

        Pool.GetComponent<UIEventListener>(HPProtectTog).onClick = OnHPProtectToggleChange;
        Pool.GetComponent<UIEventListener>(MPProtectTog).onClick = OnMPProtectToggleChange;

        Pool.GetComponent<UIEventListener>(BtnUseHP).onClick = OnClickHPSelect;
        Pool.GetComponent<UIEventListener>(BtnUseMP).onClick = OnClickMPSelect;

        // Both handlers ignore their argument, so calling them once with null makes the buttons
        // and sliders match the loaded toggle states before any click.
        OnHPProtectToggleChange(null);
        OnMPProtectToggleChange(null);
		
        InitAutoSkillView();
	}

	/// <summary>
	/// Each skill id in the player's auto-attack config gets a clone of the template toggle. Each
	/// clone is named with the id, so OnClickToggle can recover the id from go.name. The clone's
	/// initial state comes from IsSetAsAutoATKSkill.
	/// </summary>
	void InitAutoSkillView() {
		Config.AutoAtkSkillCfg config = ManagerTemplate<PlayerManager>.instance.GetMyAutoATKSkillCfg ();
		List<int> skillList = config.skills;
        foreach (int item in skillList) {
			GameObject gameObj = NGUITools.AddChild(this.SkillTogsTable.gameObject , this.TogSkillTemplate.gameObject, true);
			gameObj.name = item.ToString();
			gameObj.GetComponentInChildren<UILabel>().text = ManagerTemplate<SkillManager>.instance.GetSkillCfg(item).name;
			gameObj.GetComponent<UIToggle>().value = ManagerTemplate<PlayerManager>.instance.IsSetAsAutoATKSkill(item.ToString());
            Pool.GetComponent<UIEventListener>(gameObj.GetComponent<UIButton>()).onClick = OnClickToggle;
        }

		TxtSkillInfo.text = config.desc;
		// The template is hidden only after cloning is done, so only the per-skill toggles stay
		// visible before the table lays them out.
		TogSkillTemplate.gameObject.SetActive (false);
		SkillTogsTable.Reposition ();
	}

	void OnClickToggle(GameObject go) {
		// Stores "1" for a checked skill and an empty string for an unchecked one, keyed by the
		// skill id text taken from the clone's name.
		ManagerTemplate<PlayerManager>.instance.SetAsAutoATKSkill (go.name, go.GetComponent<UIToggle> ().value == false ? string.Empty : "1");
	}
	
    /// <summary>
    /// Each slot looks up the stored item id first. If that finds nothing, it tries a fixed
    /// fallback id, and if that also finds nothing it clears the slot with null. For example,
    /// HPItemID 0 with no matching items leads to the fallback lookup, and the first item found is
    /// shown.
    /// </summary>
    void OnEnable() {
        List<InvGameItem> itemlist = ManagerTemplate<ItemManager>.instance.SpecifyItem(SettingManager.instance.autoAtkData.HPItemID);
        if (itemlist.Count == 0) {
            itemlist = ManagerTemplate<ItemManager>.instance.SpecifyItem(201003);
        }

        if (itemlist != null && itemlist.Count > 0) {
            ItemHP.SetData(itemlist[0]);
        }
        else {
            ItemHP.SetData(null);
        }

        itemlist = ManagerTemplate<ItemManager>.instance.SpecifyItem(SettingManager.instance.autoAtkData.MPItemID);
        if (itemlist.Count == 0) {
            itemlist = ManagerTemplate<ItemManager>.instance.SpecifyItem(201006);
        }
        if (itemlist != null && itemlist.Count > 0) {
            ItemMP.SetData(itemlist[0]);
        }
        else {
            ItemMP.SetData(null);
        }
    }

    /// <summary>
    /// curType must be set before the notification, because the picker's result is routed back
    /// through setItem using it.
    /// </summary>
    void OnClickMPSelect(GameObject go) {
        curType = "MP";
        Facade.Instance.SendNotification(SettingNotes.SHOW_SELECT_PANEL, "MP");
    }

    void OnClickHPSelect(GameObject go) {
        curType = "HP";
        Facade.Instance.SendNotification(SettingNotes.SHOW_SELECT_PANEL, "HP");
    }

    /// <summary>
    /// Saving on disable means that hiding this view, for example by switching tabs or closing the
    /// panel, commits the current controls.
    /// </summary>
    void OnDisable() {
        OnSaveSetting(null);
    }


    void OnSaveSetting(GameObject go) {
        // A checked toggle saves as 1 and an unchecked one as 0.
        SettingManager.instance.autoAtkData.IsHPProtected = !HPProtectTog.value ? 0 : 1;
        SettingManager.instance.autoAtkData.IsMPProtected = !MPProtectTog.value ? 0 : 1;
        SettingManager.instance.autoAtkData.LimitMPValue = LimitMPSlider.value;
        SettingManager.instance.autoAtkData.LimitHPValue = LimitHPSlider.value;

        SettingManager.instance.autoAtkData.IsPickAllItem = !PickAllItemTog.value ? 0 : 1;
        SettingManager.instance.autoAtkData.IsPickStone = !PickStoneItemTog.value ? 0 : 1;
        SettingManager.instance.autoAtkData.IsPickMedic = !PickMedicItemTog.value ? 0 : 1;
        SettingManager.instance.autoAtkData.IsPickCoin = !PickCoinItemTog.value ? 0 : 1;
        SettingManager.instance.autoAtkData.IsPickEquip = !PickEquipItemTog.value ? 0 : 1;

        // ItemID is 0 when a slot holds no item, so an empty slot saves as id 0.
        SettingManager.instance.autoAtkData.MPItemID = ItemMP.ItemID;
        SettingManager.instance.autoAtkData.HPItemID = ItemHP.ItemID;

        // An empty body makes the mediator close the item picker if it is open, and do nothing
        // otherwise.
        Facade.Instance.SendNotification(SettingNotes.SHOW_SELECT_PANEL, string.Empty);
    }

    void OnMPProtectToggleChange(GameObject go) {
        // Only the components' enabled flags change here; the GameObjects stay visible.
        BtnUseMP.enabled = MPProtectTog.value;
        LimitMPSlider.enabled = MPProtectTog.value;
    }

    void OnHPProtectToggleChange(GameObject go) {
        BtnUseHP.enabled = HPProtectTog.value;
        LimitHPSlider.enabled = HPProtectTog.value;
    }

    public void OnClose() {
        Pool.Recycle(gameObject);
    }

    /// <summary>
    /// Writes the slider value to the settings at once, ahead of the full save in OnSaveSetting.
    /// </summary>
    public void OnMPLimitChange() {
        SettingManager.instance.autoAtkData.LimitMPValue = LimitMPSlider.value;
    }

    public void OnHPLimitChange() {
        SettingManager.instance.autoAtkData.LimitHPValue = LimitHPSlider.value;
    }


    /// <summary>
    /// Sets the item on the SettingItemView attached to the HP or MP button, chosen by the curType
    /// recorded when the picker was opened.
    /// </summary>
    public void setItem(InvGameItem item) {
        if (curType == "HP") BtnUseHP.GetComponent<SettingItemView>().SetData(item);
        else BtnUseMP.GetComponent<SettingItemView>().SetData(item);
    }
}
