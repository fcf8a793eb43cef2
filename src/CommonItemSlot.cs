/*
 * Draws one inventory item in an NGUI slot: icon, quality frame, cooldown overlay, count, level,
 * name, strengthen value, bind and usability markers, and an equip comparison toggle. It also
 * reacts to clicks and long presses. Callers bind an item through one of several Update methods.
 * The UpdateSlot family builds an InvGameItem from a config id, UpdateSlotInCostStyle shows a
 * caller-given cost string, and the UpdateCommonItemSlot family wraps options in a CommonItem
 * before the main overload refreshes every widget. The binding methods store the item in mitem,
 * which the click, long-press and cooldown code read later; only the CommonItem path also sets
 * mycitem, which the name, count, use-status and comparison helpers depend on.
 */
using Config;
using NetProtocol;
using UnityEngine;

public class CommonItemSlot : UIViewBase
{
	public UIButton btnSlot;

	public GameObject tipsPlace;

	public UISprite spItemIcon;

	public UISprite spItemColor;

	public UILabel txtItemName;

	public UILabel txtItemNum;

	public UILabel txtStrengthen;

	public GameObject iconBind;

	public GameObject iconCantUse;

	public GameObject iconLvLimit;

	public GameObject iconWillEquip;

	public GameObject icoNewAdd;

	public UIToggle togScoreMark;

	public UISprite border;

	/// <summary>
	/// Captured in Awake from txtItemName's active state; UpdateSlotName later sets the name
	/// label's visibility to this value, whichever label it writes to.
	/// </summary>
	public bool isLocalItemNameShow;

	public UISprite spItemCd;

	public UILabel txtItemLv;

	public GameObject equiMent10;

	private long mitemid;

	/// <summary>
	/// The item currently shown, or null when the slot is empty; clicks, long presses and ItemisCD
	/// read it.
	/// </summary>
	private InvGameItem mitem;

	/// <summary>
	/// When false, OnPressbtnSlot ignores presses, so no long-press tips appear.
	/// </summary>
	public bool isNeedPress;

	public UILabel nTeShuLab;

	/// <summary>
	/// Whether a click opens tips; each binding method overwrites it, and UpdateSlotInCostStyle
	/// always sets it false.
	/// </summary>
	private bool isShowTips = true;

	/// <summary>
	/// Options of the last UpdateCommonItemSlot binding; the name, count, use-status and comparison
	/// helpers read their settings from it, so they need it non-null.
	/// </summary>
	private CommonItem mycitem;

	/// <summary>
	/// Called on every click after any tips, with the slot's own GameObject as argument.
	/// </summary>
	public UIEventListener.VoidDelegate OnClickCommonItemSlot;

	private bool isPress;

	/// <summary>
	/// Seconds counted by PressTimeGrow while the button is held; reset to zero on release.
	/// </summary>
	private float deltaTime;

	/// <summary>
	/// Starting fill of the cooldown overlay set by ItemisCD; UpdateCDValue removes one hundredth
	/// of it per tick.
	/// </summary>
	private float mPercent;

	/// <summary>
	/// Reads through mycitem, so it reflects only the last UpdateCommonItemSlot binding; the
	/// UpdateSlot and cost-style methods set mitem but leave mycitem as it was, so Item can differ
	/// from this.
	/// </summary>
	public InvGameItem slotitem
	{
		get
		{
			if (this.mycitem != null)
			{
				return this.mycitem.item;
			}
			return null;
		}
	}

	/// <summary>
	/// Only an exact empty string hides the extra label; a null argument does not equal
	/// string.Empty and so shows the label. nTeShuLab must be assigned.
	/// </summary>
	public void SetTeShuEx(string ex = "")
	{
		if (ex == string.Empty)
		{
			this.nTeShuLab.gameObject.SetActive(false);
		}
		else
		{
			this.nTeShuLab.gameObject.SetActive(true);
			this.nTeShuLab.text = ex;
		}
	}

	/// <summary>
	/// border is used here without the null check the other methods apply, so it must be assigned.
	/// </summary>
	public void SetBackHei(bool isShow = true)
	{
		this.border.gameObject.SetActive(isShow);
	}

	/// <summary>
	/// Clears both item references and hides every optional marker, but turns border on, so an
	/// empty slot still shows its frame. Because mycitem becomes null, a later UpdateCommonItemSlot
	/// with the same CommonItem instance passes the identity check and redraws.
	/// </summary>
	public void ResetSlotStyle()
	{
		this.mitem = null;
		this.mycitem = null;
		if (this.spItemIcon != null)
		{
			this.spItemIcon.spriteName = "empty";
		}
		if (this.spItemCd != null)
		{
			this.spItemCd.spriteName = "empty";
			this.spItemCd.gameObject.SetActive(false);
		}
		if (this.spItemColor != null)
		{
			this.spItemColor.gameObject.SetActive(false);
		}
		if (this.txtItemName != null)
		{
			this.txtItemName.text = string.Empty;
		}
		if (this.txtItemNum != null)
		{
			this.txtItemNum.text = string.Empty;
		}
		if (this.txtItemLv != null)
		{
			this.txtItemLv.text = string.Empty;
		}
		if (this.txtStrengthen != null)
		{
			this.txtStrengthen.text = string.Empty;
		}
		if (this.iconBind != null)
		{
			this.iconBind.SetActive(false);
		}
		if (this.iconCantUse != null)
		{
			this.iconCantUse.SetActive(false);
		}
		if (this.iconLvLimit != null)
		{
			this.iconLvLimit.SetActive(false);
		}
		if (this.iconWillEquip != null)
		{
			this.iconWillEquip.SetActive(false);
		}
		if (this.icoNewAdd != null)
		{
			this.icoNewAdd.SetActive(false);
		}
		if (this.togScoreMark != null)
		{
			this.togScoreMark.gameObject.SetActive(false);
		}
		if (this.border != null)
		{
			this.border.gameObject.SetActive(true);
		}
	}

	public InvGameItem Item
	{
		get
		{
			return this.mitem;
		}
	}

	/// <summary>
	/// txtItemName is read without a null check at the end, so every prefab using this slot needs
	/// one; the comparison toggle is also recentred on its parent.
	/// </summary>
	private void Awake()
	{
		if (this.spItemIcon != null)
		{
			this.spItemIcon.spriteName = "empty";
		}
		if (this.spItemCd != null)
		{
			this.spItemCd.spriteName = "empty";
			this.spItemCd.gameObject.SetActive(false);
		}
		if (this.togScoreMark != null)
		{
			this.togScoreMark.transform.localPosition = Vector3.zero;
		}
		this.isLocalItemNameShow = this.txtItemName.gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Both handlers go on the button's UIEventListener; the press handler is attached even when
	/// isNeedPress is false and filters presses itself.
	/// </summary>
	private void Start()
	{
		Pool.GetComponent<UIEventListener>(this.btnSlot).onClick = new UIEventListener.VoidDelegate(this.OnClickbtnSlot);
		Pool.GetComponent<UIEventListener>(this.btnSlot).onPress = new UIEventListener.BoolDelegate(this.OnPressbtnSlot);
	}

	/// <summary>
	/// Releasing the slot cancels only the PressTimeGrow repeat, so a running UpdateCDValue keeps
	/// going.
	/// </summary>
	private void OnPressbtnSlot(GameObject go, bool state)
	{
		if (!this.isNeedPress)
		{
			return;
		}
		if (state)
		{
			base.InvokeRepeating("PressTimeGrow", 0f, 1f);
		}
		else
		{
			base.CancelInvoke("PressTimeGrow");
			this.deltaTime = 0f;
		}
	}

	/// <summary>
	/// Runs once a second during a press, the first call at once. Trace: calls at 0 s, 1 s and 2 s
	/// raise deltaTime to 1, 2 and 3, so tips open on the third call, about two seconds in, and the
	/// repeat stops. An empty slot stops without tips, and isShowTips is not consulted.
	/// </summary>
	private void PressTimeGrow()
	{
		this.deltaTime += 1f;
		if (this.deltaTime > 2f)
		{
			if (this.mitem != null)
			{
				NewNormalTips newNormalTips = ManagerTemplate<UIManager>.instance.CreateTips();
				newNormalTips.ShowTips(this.mitem);
			}
			base.CancelInvoke("PressTimeGrow");
		}
	}

	/// <summary>
	/// The config-id check runs first and returns early, so that item skips tips, the
	/// OnClickCommonItemSlot callback and the new-marker reset.
	/// </summary>
	private void OnClickbtnSlot(GameObject go)
	{
		if (this.mitem != null)
		{
			bool shopPanelOpen = ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/BackPack/QuickShopPanel") || ManagerTemplate<UIManager>.instance.isPanelShow("UI/Prefab/Trade/TradBackPanel") || ManagerTemplate<UIManager>.instance.isPanelShow(ResConfig.SELL_HALL_PANEL);
			// An item with config id 291001 opens the change-name panel instead, unless one of
			// these three shop, trade or sell panels is showing, in which case it falls through to
			// the normal click path.
			if (this.mitem.itemcfg.id == 291001 && !shopPanelOpen)
			{
				ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Role/ChangeNamePanel", false, string.Empty, 0, null, UIDepth.Max);
				return;
			}
		}
		if (this.mitem != null && this.isShowTips)
		{
			NewNormalTips newNormalTips = ManagerTemplate<UIManager>.instance.CreateTips();
			newNormalTips.ShowTips(this.mitem);
		}
		if (this.OnClickCommonItemSlot != null)
		{
			this.OnClickCommonItemSlot(base.gameObject);
		}
		// Only the marker is hidden; NewGetGoodsList is not touched, so the next binding can turn
		// the marker on again.
		if (this.icoNewAdd != null)
		{
			this.icoNewAdd.SetActive(false);
		}
	}

	/// <summary>
	/// txtItemName must be assigned.
	/// </summary>
	public void setUILable(int si)
	{
		this.txtItemName.fontSize = si;
	}

	/// <summary>
	/// Matches by miteminfo.id against ItemManager's NewGetGoodsList, so each entry there needs
	/// miteminfo. An item without miteminfo leaves the marker as it was.
	/// </summary>
	private void UpdateIsNewAdd(InvGameItem item)
	{
		if (item != null && item.miteminfo != null)
		{
			int newIndex = ManagerTemplate<ItemManager>.instance.NewGetGoodsList.FindIndex((InvGameItem e) => e.miteminfo.id == item.miteminfo.id);
			if (newIndex != -1)
			{
				if (this.icoNewAdd != null)
				{
					this.icoNewAdd.SetActive(true);
				}
			}
			else if (this.icoNewAdd != null)
			{
				this.icoNewAdd.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Only refreshes the three use markers from the given config, and only when iconCantUse
	/// exists; the bound item is unchanged.
	/// </summary>
	public void ShowEx(Goodscfg goodCfg)
	{
		if (this.iconCantUse != null)
		{
			this.UpdateUseStatus(goodCfg);
		}
	}

	/// <summary>
	/// id 0 empties the slot; any other id is treated as an item config id and wrapped in a fresh
	/// InvGameItem. The name goes only to the optional nameLabel, never to txtItemName.
	/// </summary>
	public void UpdateSlot(long id, UILabel nameLabel = null, bool isNeedTips = true, int num = -1)
	{
		this.isShowTips = isNeedTips;
		if (id != 0L)
		{
			InvGameItem invGameItem = new InvGameItem(id, 0, 0);
			this.mitem = invGameItem;
			ManagerTemplate<AniResManager>.instance.SetItemIcon(this.spItemIcon, this.mitem.itemcfg.icon);
			this.UpdateIsNewAdd(invGameItem);
			// Items with a configured cd get a tinted copy of the icon as the cooldown overlay,
			// which ItemisCD later animates.
			if (this.mitem.itemcfg.cd > 0)
			{
				if (this.spItemCd != null)
				{
					ManagerTemplate<AniResManager>.instance.SetItemIconWithColor(this.spItemCd, this.mitem.itemcfg.icon, new Color(0.1764706f, 0.007843138f, 0.007843138f));
					this.spItemCd.gameObject.SetActive(true);
				}
			}
			else if (this.spItemCd != null)
			{
				this.spItemCd.spriteName = "empty";
				this.spItemCd.gameObject.SetActive(false);
			}
			if (nameLabel != null)
			{
				nameLabel.text = this.mitem.itemcfg.goodsName;
			}
			if (this.spItemColor != null)
			{
				this.UpdateSlotColor();
			}
			if (this.txtItemNum != null)
			{
				// A negative or single count shows nothing, zero shows a red 0, and larger counts
				// are green. From 10000 up the value is shortened: 12345 gives 1.2345, formatted
				// "#0.0" as "1.2", then the 万 suffix, "1.2万".
				if (num <= -1 || num == 1)
				{
					this.txtItemNum.text = string.Empty;
				}
				else if (num == 0)
				{
					this.txtItemNum.text = num.ToString();
					this.txtItemNum.color = Color.red;
				}
				else
				{
					string text = num.ToString();
					if (num >= 10000)
					{
						text = (num / 10000f).ToString("#0.0") + "万";
					}
					this.txtItemNum.text = text;
					this.txtItemNum.color = Color.green;
				}
			}
			this.UpdateSlotLv(invGameItem);
		}
		else
		{
			// Unlike ResetSlotStyle, this empties only the icon, overlay, frame, count and level;
			// markers, strengthen text and mycitem keep their previous state.
			this.mitem = null;
			if (this.spItemIcon != null)
			{
				this.spItemIcon.spriteName = "empty";
			}
			if (this.spItemCd != null)
			{
				this.spItemCd.spriteName = "empty";
				this.spItemCd.gameObject.SetActive(false);
			}
			if (nameLabel != null)
			{
				nameLabel.text = string.Empty;
			}
			if (this.spItemColor != null)
			{
				this.spItemColor.gameObject.SetActive(false);
			}
			if (this.txtItemNum != null)
			{
				this.txtItemNum.text = string.Empty;
			}
			if (this.txtItemLv != null)
			{
				this.txtItemLv.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Like UpdateSlot, but it writes the name into the slot's own txtItemName and stores
	/// showtipsplace as tipsPlace. The count rule differs: 1 shows as a green "1", and large counts
	/// are not shortened.
	/// </summary>
	public void UpdateSlotWithLocalNameLabel(long id, int num, GameObject showtipsplace, bool isNeedTips = true)
	{
		this.isShowTips = isNeedTips;
		if (id != 0L)
		{
			this.tipsPlace = showtipsplace;
			InvGameItem invGameItem = new InvGameItem(id, 0, 0);
			this.mitem = invGameItem;
			if (this.spItemIcon != null)
			{
				ManagerTemplate<AniResManager>.instance.SetItemIcon(this.spItemIcon, this.mitem.itemcfg.icon);
				this.UpdateIsNewAdd(invGameItem);
			}
			if (this.mitem.itemcfg.cd > 0)
			{
				if (this.spItemCd != null)
				{
					ManagerTemplate<AniResManager>.instance.SetItemIconWithColor(this.spItemCd, this.mitem.itemcfg.icon, new Color(0.1764706f, 0.007843138f, 0.007843138f));
					this.spItemCd.gameObject.SetActive(true);
				}
			}
			else if (this.spItemCd != null)
			{
				this.spItemCd.spriteName = "empty";
				this.spItemCd.gameObject.SetActive(false);
			}
			if (this.txtItemName != null)
			{
				this.txtItemName.text = this.mitem.itemcfg.goodsName;
			}
			if (this.spItemColor != null)
			{
				this.UpdateSlotColor();
			}
			if (this.txtItemNum != null)
			{
				if (num <= -1)
				{
					this.txtItemNum.text = string.Empty;
				}
				else if (num == 0)
				{
					this.txtItemNum.text = num.ToString();
					this.txtItemNum.color = Color.red;
				}
				else
				{
					this.txtItemNum.text = num.ToString();
					this.txtItemNum.color = Color.green;
				}
			}
			this.UpdateSlotLv(invGameItem);
		}
		else
		{
			this.mitem = null;
			if (this.spItemIcon != null)
			{
				this.spItemIcon.spriteName = "empty";
			}
			if (this.spItemCd != null)
			{
				this.spItemCd.spriteName = "empty";
				this.spItemCd.gameObject.SetActive(false);
			}
			if (this.txtItemName != null)
			{
				this.txtItemName.text = string.Empty;
			}
			if (this.spItemColor != null)
			{
				this.spItemColor.gameObject.SetActive(false);
			}
			if (this.txtItemNum != null)
			{
				this.txtItemNum.text = string.Empty;
			}
			if (this.txtItemLv != null)
			{
				this.txtItemLv.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Adds the loader to spItemIcon's GameObject on first access, so later reads return that same
	/// component.
	/// </summary>
	public SpriteAtlasLoader SpItemAtlasLoader
	{
		get
		{
			SpriteAtlasLoader spriteAtlasLoader = this.spItemIcon.GetComponent<SpriteAtlasLoader>();
			if (spriteAtlasLoader == null)
			{
				return this.spItemIcon.gameObject.AddComponent<SpriteAtlasLoader>();
			}
			return spriteAtlasLoader;
		}
	}

	/// <summary>
	/// tipsPlace must already be assigned, from the inspector or an earlier binding that sets it,
	/// because it is moved after the slot is drawn.
	/// </summary>
	public void UpdateSlot(long id, Vector3 pos, UILabel nameLabel = null, bool isNeedTips = true)
	{
		this.UpdateSlot(id, nameLabel, isNeedTips, -1);
		this.tipsPlace.transform.localPosition = pos;
	}

	/// <summary>
	/// Same tipsPlace precondition; num follows UpdateSlot's count rules.
	/// </summary>
	public void UpdateSlotWithNum(long id, Vector3 tipspos, int num = -1, UILabel nameLabel = null, bool isNeedTips = true)
	{
		this.UpdateSlot(id, nameLabel, isNeedTips, num);
		this.tipsPlace.transform.localPosition = tipspos;
	}

	/// <summary>
	/// Clicks never open tips in this style. The count label shows coststring verbatim, keeping its
	/// current color. A null item puts defaultItemname in the name label and only resets the
	/// overlay's sprite, leaving its active state.
	/// </summary>
	public void UpdateSlotInCostStyle(InvGameItem item, string coststring, string defaultItemname = "")
	{
		this.isShowTips = false;
		if (item != null)
		{
			this.mitem = item;
			if (this.spItemIcon != null)
			{
				ManagerTemplate<AniResManager>.instance.SetItemIcon(this.spItemIcon, this.mitem.itemcfg.icon);
				this.UpdateIsNewAdd(item);
			}
			if (this.mitem.itemcfg.cd > 0)
			{
				if (this.spItemCd != null)
				{
					ManagerTemplate<AniResManager>.instance.SetItemIconWithColor(this.spItemCd, this.mitem.itemcfg.icon, new Color(0.1764706f, 0.007843138f, 0.007843138f));
					this.spItemCd.gameObject.SetActive(true);
				}
			}
			else if (this.spItemCd != null)
			{
				this.spItemCd.spriteName = "empty";
				this.spItemCd.gameObject.SetActive(false);
			}
			if (this.spItemColor != null)
			{
				this.UpdateSlotColor();
			}
			if (this.txtItemNum != null)
			{
				this.txtItemNum.text = coststring;
			}
			if (this.txtItemName != null)
			{
				this.txtItemName.text = item.itemcfg.goodsName;
			}
			this.UpdateSlotLv(item);
		}
		else
		{
			this.mitem = null;
			if (this.spItemIcon != null)
			{
				this.spItemIcon.spriteName = "empty";
			}
			if (this.spItemCd != null)
			{
				this.spItemCd.spriteName = "empty";
			}
			if (this.spItemColor != null)
			{
				this.spItemColor.gameObject.SetActive(false);
			}
			if (this.txtItemNum != null)
			{
				this.txtItemNum.text = string.Empty;
			}
			if (this.txtItemLv != null)
			{
				this.txtItemLv.text = string.Empty;
			}
			if (this.txtItemName != null)
			{
				this.txtItemName.text = defaultItemname;
			}
		}
	}

	/// <summary>
	/// Needs mitem set; the frame sprite comes from the item's colorsprite and is resized to its
	/// native size.
	/// </summary>
	private void UpdateSlotColor()
	{
		this.spItemColor.gameObject.SetActive(true);
		this.spItemColor.spriteName = this.mitem.colorsprite;
		this.spItemColor.MakePixelPerfect();
	}

	/// <summary>
	/// Same as UpdateSlotColor but takes the item explicitly; a null item leaves the frame
	/// untouched.
	/// </summary>
	private void UpdateSlotColorNew(InvGameItem item)
	{
		if (item != null)
		{
			this.spItemColor.gameObject.SetActive(true);
			this.spItemColor.spriteName = item.colorsprite;
			this.spItemColor.MakePixelPerfect();
		}
	}

	/// <summary>
	/// Strengthen level wins over stone level: strengthen 3 with stone_lv 5 shows "+3", and
	/// stone_lv shows only when strengthen is 0 or less.
	/// </summary>
	private void UpdateSlotStrengthen(GoodsInfoList iteminfo)
	{
		if (this.txtStrengthen != null)
		{
			if (iteminfo.strengthen > 0)
			{
				this.txtStrengthen.text = "+" + iteminfo.strengthen.ToString();
			}
			else if (iteminfo.stone_lv > 0)
			{
				this.txtStrengthen.text = "+" + iteminfo.stone_lv.ToString();
			}
			else
			{
				this.txtStrengthen.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// itemnum is cast to short, which keeps the low 16 bits: 40000 becomes -25536. Each wrapper
	/// builds a new CommonItem, so the main overload's identity check always passes and the slot
	/// redraws.
	/// </summary>
	public void UpdateCommonItemSlot(long itemid, int itemnum, bool showtips = true)
	{
		CommonItem commonItem = new CommonItem();
		commonItem.item = new InvGameItem(itemid, 0, (short)itemnum);
		commonItem.isNeedTips = showtips;
		this.UpdateCommonItemSlot(commonItem);
	}

	public void UpdateCommonItemSlot(InvGameItem item, bool showtips = true)
	{
		CommonItem commonItem = new CommonItem();
		commonItem.item = item;
		commonItem.isNeedTips = showtips;
		this.UpdateCommonItemSlot(commonItem);
	}

	/// <summary>
	/// time is in seconds and the config cd is in milliseconds. For example, 5 s left of a 10000 ms
	/// cd gives mPercent 0.5, so the overlay starts half full. It needs both a bound item and
	/// spItemCd.
	/// </summary>
	public void ItemisCD(float time)
	{
		// Cancelling first restarts the animation cleanly when this is called again mid-cooldown.
		base.CancelInvoke("UpdateCDValue");
		this.mPercent = time * 1000f / this.mitem.itemcfg.cd;
		this.spItemCd.fillAmount = this.mPercent;
		ManagerTemplate<AniResManager>.instance.SetItemIconWithColor(this.spItemCd, this.mitem.itemcfg.icon, new Color(0.1764706f, 0.007843138f, 0.007843138f));
		// A tick interval of time/100 with 100 steps of mPercent/100 empties the overlay in about
		// time seconds. For example, 5 s left gives a tick every 0.05 s, each removing 0.005.
		base.InvokeRepeating("UpdateCDValue", 0f, time / 100f);
	}

	/// <summary>
	/// Stops itself once the fill reaches zero or below.
	/// </summary>
	private void UpdateCDValue()
	{
		this.spItemCd.fillAmount -= this.mPercent / 100f;
		if (this.spItemCd.fillAmount <= 0f)
		{
			base.CancelInvoke("UpdateCDValue");
		}
	}

	/// <summary>
	/// Also lets the caller turn off the name text and the frame; the two shorter overloads leave
	/// CommonItem's own defaults for these.
	/// </summary>
	public void UpdateCommonItemSlot(InvGameItem item, bool showtips, bool showname, bool showborder)
	{
		CommonItem commonItem = new CommonItem();
		commonItem.item = item;
		commonItem.isNeedTips = showtips;
		commonItem.isShowItemName = showname;
		commonItem.hasBorder = showborder;
		this.UpdateCommonItemSlot(commonItem);
	}

	/// <summary>
	/// Does nothing when citem is the instance already bound, so changes to a bound CommonItem's
	/// fields do not show until a different instance is passed or ResetSlotStyle runs. A null citem
	/// only clears mycitem, leaving mitem and the widgets as they were. A CommonItem without an
	/// item resets the slot.
	/// </summary>
	public void UpdateCommonItemSlot(CommonItem citem)
	{
		if (this.mycitem != citem)
		{
			this.mycitem = citem;
			if (this.mycitem != null)
			{
				this.isShowTips = this.mycitem.isNeedTips;
				if (this.mycitem.item != null)
				{
					InvGameItem invGameItem = this.mycitem.item;
					this.mitem = invGameItem;
					if (this.spItemIcon != null)
					{
						ManagerTemplate<AniResManager>.instance.SetItemIcon(this.spItemIcon, this.mitem.itemcfg.icon);
						this.UpdateIsNewAdd(invGameItem);
					}
					if (this.mitem.itemcfg.cd > 0)
					{
						if (this.spItemCd != null)
						{
							ManagerTemplate<AniResManager>.instance.SetItemIconWithColor(this.spItemCd, this.mitem.itemcfg.icon, new Color(0.1764706f, 0.007843138f, 0.007843138f));
							this.spItemCd.gameObject.SetActive(true);
						}
					}
					else if (this.spItemCd != null)
					{
						this.spItemCd.spriteName = "empty";
						this.spItemCd.gameObject.SetActive(false);
					}
					if (this.spItemColor != null)
					{
						this.UpdateSlotColorNew(invGameItem);
					}
					// These three helpers read mycitem, which is why it is assigned first;
					// UpdateSlotNum also needs txtItemNum assigned.
					this.UpdateSlotNum(invGameItem);
					this.UpdateSlotName(invGameItem);
					this.UpdateSlotLv(invGameItem);
					// The strengthen and bind displays need miteminfo; without it they keep their
					// previous text and state.
					if (invGameItem.miteminfo != null)
					{
						this.UpdateSlotStrengthen(invGameItem.miteminfo);
					}
					// tipsPlace is replaced only when the CommonItem supplies one.
					if (this.mycitem.showTipsPlace != null)
					{
						this.tipsPlace = this.mycitem.showTipsPlace;
					}
					if (this.iconBind != null && invGameItem.miteminfo != null)
					{
						this.UpdateSlotBindStatus(invGameItem);
					}
					if (this.iconCantUse != null)
					{
						this.UpdateUseStatus();
					}
					if (this.togScoreMark != null)
					{
						this.UpdateEquipCompareScore();
					}
					if (this.border != null)
					{
						this.border.gameObject.SetActive(this.mycitem.hasBorder);
					}
				}
				else
				{
					this.ResetSlotStyle();
				}
			}
		}
	}

	/// <summary>
	/// Only a bind value of 1 shows the marker; any other value hides it.
	/// </summary>
	private void UpdateSlotBindStatus(InvGameItem item)
	{
		if (item.miteminfo.bind == 1)
		{
			this.iconBind.SetActive(true);
		}
		else
		{
			this.iconBind.SetActive(false);
		}
	}

	/// <summary>
	/// Clears first, so an item whose isShowLv is not 1 shows nothing. Otherwise it builds an NGUI
	/// color-tagged string: level 30 gives "[" + code + "]lv30[-]", with the code from ItemManager
	/// for that config.
	/// </summary>
	private void UpdateSlotLv(InvGameItem item)
	{
		if (this.txtItemLv != null)
		{
			this.txtItemLv.text = string.Empty;
			if (item.itemcfg.isShowLv == 1)
			{
				string colorCode = ManagerTemplate<ItemManager>.instance.GetColorCode(item.itemcfg);
				this.txtItemLv.text = "[" + colorCode + "]lv" + item.itemcfg.level + "[-]";
			}
		}
	}

	/// <summary>
	/// Prefers the CommonItem's external label over txtItemName. Gradient mode sets a white top and
	/// a quality-colored bottom and uses itemcfg.name rather than goodsName. Nothing here turns
	/// applyGradient off, so a label keeps its gradient after a later non-gradient binding.
	/// </summary>
	private void UpdateSlotName(InvGameItem item)
	{
		UILabel label;
		if (this.mycitem.itemNameLabel != null)
		{
			label = this.mycitem.itemNameLabel;
		}
		else
		{
			label = this.txtItemName;
		}
		if (label != null)
		{
			string text;
			if (this.mycitem.isGradientItemName)
			{
				label.applyGradient = true;
				label.color = new Color(1f, 1f, 1f);
				label.gradientTop = new Color(1f, 1f, 1f);
				label.gradientBottom = this.GetItemColor(item.itemcfg);
				text = item.itemcfg.name;
			}
			else
			{
				text = item.itemcfg.goodsName;
			}
			if (this.mycitem.isShowItemName)
			{
				label.text = text;
			}
			else
			{
				label.text = string.Empty;
			}
			// Visibility follows the txtItemName state captured in Awake, even when the label
			// written is an external one.
			label.gameObject.SetActive(this.isLocalItemNameShow);
		}
	}

	/// <summary>
	/// Uses the CommonItem's count label if one is given and then hides txtItemNum; otherwise it
	/// shows txtItemNum. Either way txtItemNum must be assigned. Zero and larger counts print the
	/// same way, with no color change.
	/// </summary>
	private void UpdateSlotNum(InvGameItem item)
	{
		UILabel label;
		if (this.mycitem.itemNumLabel != null)
		{
			label = this.mycitem.itemNumLabel;
			this.txtItemNum.gameObject.SetActive(false);
		}
		else
		{
			label = this.txtItemNum;
			this.txtItemNum.gameObject.SetActive(true);
		}
		if (label != null)
		{
			if (item.total <= -1 || item.total == 1)
			{
				label.text = string.Empty;
			}
			else if (item.total == 0)
			{
				label.text = item.total.ToString();
			}
			else
			{
				label.text = item.total.ToString();
			}
			// A nonzero overtotal replaces the count with green text formatted by
			// SimpleCalculator.FormatNum_Tenthousand_NoPoint, even where the count was blanked.
			if (item.overtotal != 0)
			{
				label.text = "[00ff00]" + SimpleCalculator.FormatNum_Tenthousand_NoPoint(item.overtotal);
			}
		}
	}

	private Color GetItemColor(Goodscfg goodscfg)
	{
		return InvGameItem.GetColor(goodscfg);
	}

	/// <summary>
	/// Three states from ItemManager. A usable item hides all three markers. An item CanUse_S
	/// accepts shows the will-equip and level-limit markers. Any other item shows the can't-use and
	/// will-equip markers.
	/// </summary>
	private void UpdateUseStatus(Goodscfg itemcfg)
	{
		if (ManagerTemplate<ItemManager>.instance.CanUse(itemcfg))
		{
			if (this.iconCantUse != null)
			{
				this.iconCantUse.SetActive(false);
			}
			if (this.iconWillEquip != null)
			{
				this.iconWillEquip.SetActive(false);
			}
			if (this.iconLvLimit != null)
			{
				this.iconLvLimit.SetActive(false);
			}
		}
		else if (ManagerTemplate<ItemManager>.instance.CanUse_S(itemcfg))
		{
			if (this.iconWillEquip != null)
			{
				this.iconWillEquip.SetActive(true);
			}
			if (this.iconCantUse != null)
			{
				this.iconCantUse.SetActive(false);
			}
			if (this.iconLvLimit != null)
			{
				this.iconLvLimit.SetActive(true);
			}
		}
		else
		{
			if (this.iconCantUse != null)
			{
				this.iconCantUse.SetActive(true);
			}
			if (this.iconWillEquip != null)
			{
				this.iconWillEquip.SetActive(true);
			}
			if (this.iconLvLimit != null)
			{
				this.iconLvLimit.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same three-state logic as the overload above, but it takes the config from the bound
	/// CommonItem, so it needs mycitem and its item.
	/// </summary>
	private void UpdateUseStatus()
	{
		if (ManagerTemplate<ItemManager>.instance.CanUse(this.mycitem.item.itemcfg))
		{
			if (this.iconCantUse != null)
			{
				this.iconCantUse.SetActive(false);
			}
			if (this.iconWillEquip != null)
			{
				this.iconWillEquip.SetActive(false);
			}
			if (this.iconLvLimit != null)
			{
				this.iconLvLimit.SetActive(false);
			}
		}
		else if (ManagerTemplate<ItemManager>.instance.CanUse_S(this.mycitem.item.itemcfg))
		{
			if (this.iconWillEquip != null)
			{
				this.iconWillEquip.SetActive(true);
			}
			if (this.iconCantUse != null)
			{
				this.iconCantUse.SetActive(false);
			}
			if (this.iconLvLimit != null)
			{
				this.iconLvLimit.SetActive(true);
			}
		}
		else
		{
			if (this.iconCantUse != null)
			{
				this.iconCantUse.SetActive(true);
			}
			if (this.iconWillEquip != null)
			{
				this.iconWillEquip.SetActive(true);
			}
			if (this.iconLvLimit != null)
			{
				this.iconLvLimit.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Only items whose config type is 1 and that CanEquip accepts show the toggle. A
	/// GreaterThanEquip result of 1 checks it, -1 unchecks it and 0 hides it; any other value
	/// leaves it visible with its previous value. togScoreMark must be assigned.
	/// </summary>
	private void UpdateEquipCompareScore()
	{
		if (this.mycitem.item.itemcfg.type != 1)
		{
			this.togScoreMark.gameObject.SetActive(false);
			return;
		}
		if (ManagerTemplate<ItemManager>.instance.CanEquip(this.mycitem.item.itemcfg))
		{
			this.togScoreMark.gameObject.SetActive(true);
			int compare = ManagerTemplate<ItemManager>.instance.GreaterThanEquip(this.mycitem.item);
			if (compare != 0)
			{
				if (compare != 1)
				{
					if (compare == -1)
					{
						this.togScoreMark.value = false;
					}
				}
				else
				{
					this.togScoreMark.value = true;
				}
			}
			else
			{
				this.togScoreMark.gameObject.SetActive(false);
			}
		}
		else
		{
			this.togScoreMark.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Does nothing when no CommonItem is bound, but needs togScoreMark assigned when one is, since
	/// the helper uses it without a check.
	/// </summary>
	public void UpdateEquipCompare()
	{
		if (this.mycitem != null)
		{
			this.UpdateEquipCompareScore();
		}
	}
}
