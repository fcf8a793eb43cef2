/*
 * Fills ten insurance rows, one per equipment position, from the player's equipped items and the
 * server's insure info. OnEnable registers for message 13302, takes the equipment list from
 * ItemManager and requests the info. When a reply with status 0 and type 0 arrives, InsureInfo
 * stores it and calls ShowPanel. ShowPanel gives each row its equipped item, its insure config and
 * the count that ItemManager.SearchLoc derives from the stored reply.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using Config;
using PrireLin.Managers;

/// <summary>
/// 保险界面
/// </summary>
public class InsurancePanle : UIViewBase
{
    /// <summary>
    /// One row per equipment position; ShowPanel pairs each row with one slot and one config
    /// lookup.
    /// </summary>
    public InsuranceItem Weapon;
    public InsuranceItem Body;
    public InsuranceItem SpecialRing;
    public InsuranceItem Medal;
    public InsuranceItem Helmet;
    public InsuranceItem Necklace;
    public InsuranceItem BraceletLeft;
    public InsuranceItem BraceletRight;
    public InsuranceItem RingLeft;
    public InsuranceItem RingRight;

    /// <summary>
    /// Last reply of type 0; replies of other types are ignored.
    /// </summary>
    GetPlayerEquipInsureInfoResp insResp;
    /// <summary>
    /// Taken from ItemManager on each enable and searched by slot in ShowPanel.
    /// </summary>
    List<InvGameItem> EquipList = new List<InvGameItem>();


	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        // The listener is registered before the request is sent, so the reply cannot arrive while
        // nothing is listening; OnDisable removes it.
        ProtocolManager.instance.AddProtocolListener(13302, InsureInfo);
        EquipList = ManagerTemplate<ItemManager>.instance.EquipList;
        ManagerTemplate<ItemManager>.instance.GetInsureInfo();
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener(13302,InsureInfo);
    }
    /// <summary>
    /// 获取投保信息
    /// </summary>
    /// <param name="args"></param>
    private void InsureInfo(params object[] args)
    {
        // args[0] must be a boxed int. Only status 0 continues, and only a type 0 reply updates
        // the panel.
        if((int)args[0] == 0)
        {
            GetPlayerEquipInsureInfoResp resp = args[1] as GetPlayerEquipInsureInfoResp;
            if(resp.type == 0)
            {
                insResp = resp;
                ShowPanel();
            }
        }
    }

    public void ShowPanel()
    {
        // Each block finds the item equipped in one slot, which is null when that slot is empty.
        // It then looks up the config by two numbers, receives the insure type in isHave, and
        // passes that type both to SearchLoc for the count and to the row.
        byte isHave = 0;
        InvGameItem ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Weapon);
        EquipInsureConfig eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(8, 1,out isHave);
        Weapon.SetInfo(ivgt, eic,ManagerTemplate<ItemManager>.instance.SearchLoc(isHave,insResp),isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Helmet);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(6, 1, out isHave);
        Helmet.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Body);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(7, 1, out isHave);
        Body.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Medal);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(9, 1, out isHave);
        Medal.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Necklace);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(5, 1, out isHave);
        Necklace.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Ring1);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(3, 1, out isHave);
        // The left and right rings share the first lookup number and differ by the second (1 or
        // 2); the bracelets follow the same pattern.
        RingLeft.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Ring2);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(3, 2, out isHave);
        RingRight.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Bracelet1);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(4, 1, out isHave);
        BraceletLeft.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.Bracelet2);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(4, 2, out isHave);
        BraceletRight.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);

        ivgt = EquipList.Find((InvGameItem e) => e.slot == InvGameItem.Slot.SpecialRing);
        eic = ManagerTemplate<ItemManager>.instance.GetEquipInsureCfg(10, 1, out isHave);
        SpecialRing.SetInfo(ivgt, eic, ManagerTemplate<ItemManager>.instance.SearchLoc(isHave, insResp), isHave);
    }
}
