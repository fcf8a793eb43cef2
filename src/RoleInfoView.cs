/*
 * Fills the role panel's header: nickname, VIP badge, guild name and position, combat power with a
 * rolling-number animation, the strength-suit tooltip and the equipped items. RolePanel calls
 * UpdatePlayerInfo and then UpdateEquip on each refresh. mPower holds the last power shown and is
 * reset to zero when the view is disabled, so the next refresh rolls the number from the start.
 * Buttons are wired in Start, and the suit button and its close button share one toggle.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;
using PrireLin.Managers;

public class RoleInfoView : MonoBehaviour {
	// name info
	public UILabel txtNickName;
	public GameObject VipInfo;
	public UILabel txtVipLV;
	public GameObject spVip;
	public GameObject GuildInfo;
	public UILabel txtGuildName;
	public UILabel txtGuildPos;
	public UISprite spTitle;
	public InvEquipment equipment;

	// power info
	//rollNum
	public  RollNumController rollnum;
	/// <summary>
	/// Last power passed to the roller; zero means nothing has been shown since the last enable.
	/// </summary>
	private int mPower = 0;
	public UILabel txtPower;

	// inuternal
	public UIButton nInsuranceBt;			//保险按钮
	public UIButton nMsBt;					//本周任务按钮
	public UIButton btnStrSuit;
	public UIButton btnCloseStrSuitTips;
	public List<UIEquipmentSlot> nEquipList = new List<UIEquipmentSlot>();
	public GameObject StrSuitProperty;
	public UILabel txtSuitPorperty;
	public GameObject SuitTitle;
	public UISprite StrSuitPropertyBG;
	public UISprite spStrSuitColor;
	void Start() {
		Pool.GetComponent<UIEventListener>(btnStrSuit).onClick = OnClickbtnStrSuit;
		// Both the open and the close button call the same toggle, so each click flips the suit
		// tooltip.
		Pool.GetComponent<UIEventListener>(btnCloseStrSuitTips).onClick = OnClickbtnStrSuit;
		Pool.GetComponent<UIEventListener>(nInsuranceBt).onClick = OnClickbtnShowInsurancePanel;
		Pool.GetComponent<UIEventListener>(nMsBt).onClick = OnClickbtnShowMsPanel;
	}

	/**
	 * @Des:显示本周任务面板
	 */
	void OnClickbtnShowMsPanel (GameObject go)
	{
		ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Reward/WeekTakePanel",true,"1#2");
	}

	void OnClickbtnShowInsurancePanel (GameObject go)
	{
		
	}

	/// <summary>
	/// Steps the focused slot index, wrapping at both ends: rl 1 moves back, rl 2 moves forward,
	/// and any other rl keeps the index. With 10 slots, num 0 and rl 1 gives 9, while num 9 and rl
	/// 2 gives 0.
	/// </summary>
	public void UpdateCome(byte rl, int num)
	{
		// -1 is treated as slot 0 before stepping.
		num = num == -1 ? 0 : num;
		if (rl == 1)
		{
			if (num <= 0)
				num = nEquipList.Count - 1;
			else
				num--;
		}
		else if (rl == 2)
		{
			if (num >= nEquipList.Count - 1)
				num = 0;
			else
				num++;
		}
		nEquipList[num].DzQStone(num);
	}
	void OnClickbtnStrSuit(GameObject go){
		StrSuitProperty.SetActive(!StrSuitProperty.activeInHierarchy);
	}
	void OnDisable()
	{
		mPower = 0;
	}

	public void UpdatePlayerInfo(PlayerAllInfo playerdata){
		if (playerdata != null) {
			txtNickName.text = playerdata.nick_name;
			if (playerdata.vip != 0) {
				VipInfo.SetActive(true);
				// A VIP value of 98 shows the sprite with empty text instead of the V-level label.
				if(playerdata.vip != 98){
					spVip.SetActive(false);
					txtVipLV.text = "V"+playerdata.vip;
				}else{
					spVip.SetActive(true);
					txtVipLV.text = string.Empty;
				}
			} else {
				VipInfo.SetActive(false);
			}
			//GuildInfo
			if (ManagerTemplate<GuildManager>.instance.guildInfo != null) {
				GuildInfo.SetActive(true);
				txtGuildName.text = ManagerTemplate<GuildManager>.instance.guildInfo.name;
				string posname = "guild_member_position" + ManagerTemplate<GuildManager>.instance.memberInfo.position;
				txtGuildPos.text = OTManager.instance.GetOT(posname);
			} else {
				GuildInfo.SetActive(false);
			}

			// Rolls only after a reset or when the power changed, so repeated refreshes with the
			// same power do not restart the animation.
			if (mPower == 0) {
				mPower = PlayerManager.me.power;
				rollnum.RollNumFromBegin(mPower);
			} else if (mPower != PlayerManager.me.power) {
				mPower = PlayerManager.me.power;
				rollnum.RollNumFromBegin(mPower);
			}
			txtPower.text = PlayerManager.me.power.ToString();

			// 加载强化套装数值
			txtSuitPorperty.text = ManagerTemplate<ItemManager>.instance.CalStrSuitProperty(
				PlayerManager.me.career, ManagerTemplate<ItemManager>.instance.EquipList);
			// The tooltip background fits the printed text plus 40. For example, text 100 high
			// gives 140, and the title then sits at 140/2 - 35 = 35.
			StrSuitPropertyBG.height = Mathf.RoundToInt(txtSuitPorperty.printedSize.y) + 40;
			SuitTitle.transform.localPosition = 
				new Vector3(SuitTitle.transform.localPosition.x, StrSuitPropertyBG.height/2 - 35, 0);
			spStrSuitColor.spriteName = ManagerTemplate<ItemManager>.instance.CalStrSuitColor(
				ManagerTemplate<ItemManager>.instance.EquipList);
		}
	}
	public void UpdateEquip(List<InvGameItem> equiplist)
	{
		equipment.ClearEquip();
		foreach (InvGameItem item in equiplist)
		{
			equipment.Equip(item);
		}
		// Sent only after every item is equipped, so listeners see the full set.
		EventManager.instance.DispatchEvent(EventManager.instance, "EQUIPSLOT_UPDATE");
	}
}
