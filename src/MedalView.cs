/*
 * Runs the guild medal panel, which has two pages. The first page has one button: with no medals
 * it claims one through MedalCommand, and with medals it opens the second page. The second page
 * shows the current and next medal, the level and donation each upgrade needs (red when unmet,
 * green when met), and the next medal's attributes built by PropertyManager. The upgrade button
 * checks the player's currencies again before it sends the upgrade request. Outside code can call
 * ShowUpgrade to redraw the second page.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using PrireLin.Managers;


public class MedalView : Panel {
	public GameObject firstPanel;
	public UIButton btnGetMedal;
	public GameObject SecondPanel;
	public UILabel curGuildPoint;
	public UILabel curLevel;
	public UILabel nextLevel;
	public UILabel levelReq;
	public UILabel upgradePoint;
	public UIButton btnUpgrade;
	public UILabel property;
	public UILabel propertyTitle;
	public UIButton closeButton;
	
	/// <summary>
	/// Every init returns to the first page. Assigning onClick replaces any earlier handler, so
	/// calling init again does not stack listeners.
	/// </summary>
	protected override void _Init () {
		Pool.GetComponent<UIEventListener>(closeButton).onClick = OnClose;
		InitFirstPanel();
	}
	
	private void InitFirstPanel() {
		var medals = MedalManager.instance.GetMedals();
		firstPanel.SetActive(true);
		SecondPanel.SetActive(false);
		// InitSecondPanel can hide this button at the top tier, so it is shown again here.
		btnGetMedal.gameObject.SetActive(true);
		if (medals.Count > 0) {
			btnGetMedal.GetComponentInChildren<UILabel>().text = "升级勋章";
		} else {
			btnGetMedal.GetComponentInChildren<UILabel>().text = "领取勋章";
		}
		Pool.GetComponent<UIEventListener>(btnGetMedal).onClick = OnGetMedal;
	}
	
	private void InitSecondPanel(List<InvGameItem> items) {
		firstPanel.SetActive(false);
		SecondPanel.SetActive(true);
		Pool.GetComponent<UIEventListener>(btnUpgrade).onClick = OnUpgrade;
		// When no valid medal comes back, the second page stays visible and its labels keep
		// whatever text they held before.
		var item = MedalManager.instance.GetValidMedal(items);
		if (item == null) {
			return;
		}
		var data = MedalManager.instance.GetData(item.miteminfo.goods_id);
		curGuildPoint.text = "[b]" + GuildManager.instance.memberInfo.donate.ToString();
		var cfg = ItemManager.instance.GetGoodsCfg(data.id);
		curLevel.text = "[b]" + cfg.goodsName + "[/b]";
		// A nextId of 0 marks the top tier: the requirement rows read "最高级" and both buttons are
		// hidden.
		if (data.nextId == 0) {
			property.gameObject.SetActive(false);
			propertyTitle.gameObject.SetActive(false);
			upgradePoint.text = "最高级";
			levelReq.text = "最高级";
			btnGetMedal.gameObject.SetActive(false);
			btnUpgrade.gameObject.SetActive(false);
			return;
		}
		property.gameObject.SetActive(true);
		propertyTitle.gameObject.SetActive(true);
		string requireColor = "00ff12";
		// Example: at player level 30 with an upLv of 40, the label reads "[b][ff0000]40级" in red.
		if (PlayerManager.me.lv < data.upLv) {
			requireColor = "ff0000";
		}
		levelReq.text = "[b][" + requireColor + "]" + data.upLv.ToString() + "级";
		string str = string.Empty;
		if (data.upCurrency.Count == 0) {
			upgradePoint.text = "无要求";
		} else {
			requireColor = "00ff12";
		    // The lambda captures requireColor and only ever sets it to red. Once one amount
		    // exceeds the donation total, every later line is red too. For example, donate 500
		    // with amounts 300, 600 and 200 gives green, red, red.
		    data.upCurrency.ForEach(e => {
				if (GuildManager.instance.memberInfo.donate < e.num) {
					requireColor = "ff0000";
				}
				str += "[b][" + requireColor + "]" + e.num + "[-][/b]\n";
			});
			upgradePoint.text = str;
		}
		// Attributes come from the next tier's goods config. Each Push pairs attribute keys with a
		// line template whose #v0 and #v1 placeholders follow the key order.
		PropertyManager<string, int> mgr = new PropertyManager<string, int>();
		cfg = ItemManager.instance.GetGoodsCfg(data.nextId);
		nextLevel.text = "[b]" + cfg.goodsName + "[/b]";
		foreach (var e in cfg.equipAttr.addProperty) {
			mgr.Add(e.propertyType, e.propertyValue);
		}
		// The career picks which attack range is listed: 100 physical, 200 magic, 300 taoist. Any
		// other value lists no attack line.
		switch (PlayerManager.heroVO.career) {
		  
		case 100:
			mgr.Push(new string[] {
				"min_attack",
				"max_attack"
			}, "物攻：#v0-#v1\n");
			break;
		case 200:
			mgr.Push(new string[] {
				"min_magic_attack",
				"max_magic_attack"
			}, "魔攻：#v0-#v1\n");
			break;
		case 300:
			mgr.Push(new string[] {
				"min_taoist_attack",
				"max_taoist_attack"
			}, "道攻：#v0-#v1\n");
			break;
		}
		mgr.Push(new string[] {
			"min_def",
			"max_def"
		}, "物防：#v0-#v1\n");
		mgr.Push(new string[] {
			"min_magic_def",
			"max_magic_def"
		}, "魔防：#v0-#v1\n");
		mgr.Push("hp_lim", "血量上限：#v0\n");
		mgr.Push("mp_lim", "魔量上限：#v0\n");
		mgr.Push("att_speed", "攻击速度：#v0\n");
		mgr.Push("crit_ratio", "暴击率：#v0\n");
		mgr.Push("crit_resist", "暴击抗性：#v0\n");
		mgr.Push("hit", "命中值：#v0\n");
		mgr.Push("dodge", "闪避值：#v0\n");
		mgr.Push("crit_resist", "暴击抗性：#v0\n");
		property.text = "[b]" + mgr.Output();
	}
	
	private void FillMgr<TKey, TValue>(PropertyManager<TKey, TValue> mgr) {
		
	}
	
	private void OnClose(GameObject go) {
		Facade.Instance.SendNotification("medal_show_panel");
	}
	
	/// <summary>
	/// With no medal, the player must be in a guild (guild_id not 0) before get_medal_req goes out
	/// with body 1.
	/// </summary>
	private void OnGetMedal(GameObject go) {
		var items = MedalManager.instance.GetMedals();
		if (items.Count > 0) {
			InitSecondPanel(items);
			return;
		}
		if (PlayerManager.me.guild_id == 0) {
			TipsManager.ShowTip("没有加入帮派");
			return;
		}
		Facade.Instance.SendNotification(MedalCommand.NAME, 1, "get_medal_req");
	}
	
	/// <summary>
	/// Returns true when no entry has the player property named by its type below its amount. An
	/// empty list counts as enough.
	/// </summary>
	private bool HasEnoughCurrency(List<Config.UpCurrency> list) {
		return !list.Exists(e => {
			int val = GetValue(e.type);
			return val < e.num;
		});
	}
	
	private int GetValue(string p) {
		return PlayerManager.instance.GetProperty<int>(p);
	}
	
	/// <summary>
	/// Medals and requirements are fetched again rather than read from the page. The request
	/// carries the item instance id (miteminfo.id), not the goods id.
	/// </summary>
	private void OnUpgrade(GameObject go) {
		var items = MedalManager.instance.GetMedals();
		var item = MedalManager.instance.GetValidMedal(items);
		if (item == null) {
			return;
		}
		var data = MedalManager.instance.GetData(item.miteminfo.goods_id);
		if (HasEnoughCurrency(data.upCurrency) == false) {
			TipsManager.ShowTip("升级条件不满足");
			return;
		}
		Facade.Instance.SendNotification(MedalCommand.NAME, item.miteminfo.id, "upgrade_medal_req");
	}
	
	
	
	public void ShowUpgrade() {
		var items = MedalManager.instance.GetMedals();
		InitSecondPanel(items);
	}
}
