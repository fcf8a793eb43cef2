/*
 * Builds and shows the floating item description panel for inventory items. The static
 * FormatTipsContent turns an item, its server data and an optional gem column into a TipsContent
 * of markup strings. ShowTipsContent then stacks those strings down the panel in SetTipsContent,
 * measuring each label's printed height to place the next label, the separator lines and the gem
 * strip, and sizes the background and its click collider to fit. Subclasses hook in through the
 * empty virtual _On/_Set methods. A separate path, CreateBtList, fills a dictionary of extra
 * buttons and then clones one button per entry from a template.
 */
using UnityEngine;
using System.Collections.Generic;
using ClientCfgWiz;
using System;

/// <summary>
/// 物品TIPS说明文本
/// </summary>
public class TipsContent
{
	public string tipssp = "";			//tips背景图
	public string tipsName = "";			//物品名字及文字描述颜色
    /// <summary>
    /// Sprite name for the strip behind the item name; SetTipsContent assigns it straight to the
    /// spNameBG sprite.
    /// </summary>
    public string spNameBG = "";
    /// <summary>
    /// Applied only to the bottom colour of the name label's gradient, not to its base colour.
    /// </summary>
    public Color nameColor;
    public bool isBind = false;//是否绑定
	public int tipsPower = 0;			//战力
	public string tipsUseCond = "";		//使用条件
	public string tipsProperty = "";		//基础属性
	public string tipsRandomProperty = "";	//随机属性
	public string tipsStrengthenProperty = "";	//强化属性
	public string tipsStoneProperty = "";	//宝石属性
	public string tipsOtherInfo = "";	//其它属性
	
}

/// <summary>
/// Panel component. While isTemp is set it registers itself with UIManager's active tips list, and
/// the close button clears every tip through UIManager.
/// </summary>
public class Tips : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and OnEnable and cleared in OnDestroy, but not in OnDisable. ShowTipsContent
    /// and ShowTextDirectly do nothing while it is null, so a disabled panel can still be filled,
    /// but a destroyed one cannot.
    /// </summary>
    Tips mInstance = null;
    /// <summary>
    /// One extra button entry: btName is the label shown and btKey becomes the cloned button's
    /// GameObject name.
    /// </summary>
    public class MyBtData
    {
        public string btName;
        public string btKey;
        public MyBtData(string name, string key)
        {
            btName = name;
            btKey = key;
        }
    }
    public UILabel tipName;
    /// <summary>
    /// tips暂时显示的文字
    /// </summary>
    public UILabel tipText;
	/// <summary>
	/// 物品名称
	/// </summary>
	public UILabel txtTipsName;

    /// <summary>
    /// 绑定
    /// </summary>
    public UILabel txtBindHint;

	/// <summary>
	/// 战斗力
	/// </summary>
	public UILabel txtPower;
	/// <summary>
	/// 使用条件
	/// </summary>
	public UILabel txtTipsUseCond;
	/// <summary>
	/// 基础属性
	/// </summary>
	public UILabel txtTipsProperty;
	/// <summary>
	/// 随机属性
	/// </summary>
	public UILabel txtTipsRandomProperty;

	/// <summary>
	/// 强化属性
	/// </summary>
	public UILabel txtTipsStrengthenProperty;
	/// <summary>
	/// 其它属性
	/// </summary>
	public UILabel txtTipsOtherInfo;
	/// <summary>
	/// tips背景
	/// </summary>
	public UISprite background;

    public UISprite spNameBG;

	/// <summary>
	/// tips点击碰撞体
	/// </summary>
	public BoxCollider backgroundCollider;

    /// <summary>
    /// 物品槽位
    /// </summary>
    [HideInInspector]
    public UIItemSlot slot;

	private GameObject Equipment;

    public UIButton btnCloseTips;
    public UIButton btnDisActiveTips;

	/// <summary>
	/// 烙印星耀
	/// </summary>
    public UISprite nStoneSp;
	/// <summary>
	/// Gem slot frames, matched by index to the cells of the gem column; cells past the list's end
	/// are skipped.
	/// </summary>
	public List<UISprite> nKuangList = new List<UISprite>();
	/// <summary>
	/// Gem icons, matched by index to the gem cells in the same way as nKuangList.
	/// </summary>
	public List<UISprite> nStoneList = new List<UISprite>();
	public GameObject nLine_1;
	public GameObject nLine_2;
	public GameObject nLine_3;

    /// <summary>
    /// 临时添加的button
    /// </summary>
    public UIButton nNewTempButton;
    /// <summary>
    /// Read once in Start; when true the panel adds itself to UIManager.activeTipsList.
    /// </summary>
    public bool isTemp = true;
    public bool scalingTransitions = true;

	/// <summary>
	/// Sum of the measured label sizes; only its y component is used, to compute the background
	/// height.
	/// </summary>
	Vector3 mSize = Vector3.zero;
    /// <summary>
    /// Reused pool of cloned buttons; InitTipBt refills and relabels it on each build.
    /// </summary>
    List<UIButton> nNewButtonList = new List<UIButton>();
    /// <summary>
    /// Pending extra buttons by key. A repeated key overwrites the earlier name, so it yields one
    /// button.
    /// </summary>
    Dictionary<string, MyBtData> mMyBtDataList = new Dictionary<string, MyBtData>();
    /// <summary>
    /// 添加button事件
    /// </summary>
    public Action<GameObject> nTempBtEvent;

    /// <summary>
    /// keys must have at least name.Length entries or indexing throws. The call with two empty
    /// strings clears earlier entries, and the final call, with an empty name but a non-empty key,
    /// builds the buttons. The handler is stored after the build and is read only on click.
    /// </summary>
    public void CreateBtList(string[] name, string[] keys, Action<GameObject> nEventBt)
    {
        AddBtLis(string.Empty, string.Empty);
        for (int i = 0; i < name.Length; ++i)
        {
            AddBtLis(name[i], keys[i]);
        }
        // The key text here only needs to be non-empty so that AddBtLis takes its build branch
        // instead of its clear branch.
        AddBtLis(string.Empty, "xxxx");
        nTempBtEvent = nEventBt;
    }
    /// <summary>
    /// An empty name is a control command rather than an entry: with an empty key it clears the
    /// dictionary, with any other key it builds buttons from the current entries. Otherwise isAdd
    /// true inserts or replaces the entry under key, and false removes it if present.
    /// </summary>
    public void AddBtLis(string name, string key, bool isAdd = true)
    {
        if (name == string.Empty)
        {
            if (key == string.Empty)
            {
                mMyBtDataList.Clear();
            }
            else
            {
                InitTipBt(mMyBtDataList);
            }
            return;
        }
        if (isAdd)
        {
            mMyBtDataList[key] = new MyBtData(name, key);
        }
        else if (mMyBtDataList.ContainsKey(key))
        {
            mMyBtDataList.Remove(key);
        }
    }

    /// <summary>
    /// Forwards the clicked button's GameObject, whose name is its key (see InitTipBt), so the
    /// handler can tell the buttons apart.
    /// </summary>
    void ClickNewButton(GameObject go)
    {
        if (nTempBtEvent != null)
        {
            nTempBtEvent(go);
        }
    }
    /// <summary>
    /// Asks UIManager to clone the template into nNewButtonList, with a -86 y offset between copies
    /// and mbs.Count as the count, then hides the template itself. The loop runs over the whole
    /// pool, which can be longer than the dictionary: the first mbs.Count buttons get a key, a
    /// label and are shown, and any extras are hidden.
    /// </summary>
    void InitTipBt(Dictionary<string, MyBtData> mbs)
    {
        ManagerTemplate<UIManager>.instance.getCloneList(nNewTempButton, nNewTempButton.gameObject, 
            new Vector3(0, -86, 0), 1, mbs.Count, nNewButtonList);
        nNewTempButton.gameObject.SetActive(false);

        // Keys are copied to a list so that the i-th button can be paired with the i-th key by
        // index.
        List<string> keys = new List<string>(mbs.Keys);
        for (int i = 0; i < nNewButtonList.Count; ++i)
        {
            // The listener is set on every pooled button, hidden ones included, so reused clones
            // keep working when they are shown again.
            nNewButtonList[i].GetComponent<UIEventListener>().onClick = ClickNewButton;
            if (i < mbs.Count)
            {
                nNewButtonList[i].gameObject.name = keys[i];
                nNewButtonList[i].SetButtonLabel(mbs[keys[i]].btName, true);
                nNewButtonList[i].gameObject.SetActive(true);
            }
            else
            {
                nNewButtonList[i].gameObject.SetActive(false);
            }
        }
    }
	void Awake()
	{
        // The subclass show hook runs before mInstance is set, so an override must not rely on the
        // public show methods working yet.
        _OnShowTips();
		mInstance = this;
		if(btnCloseTips != null)
		{
			btnCloseTips.GetComponent<UIEventListener>().onClick = OnClickbtnCloseTips;
		}
        if (btnDisActiveTips != null)
        {
            btnDisActiveTips.GetComponent<UIEventListener>().onClick = OnClickbtnDisActiveTips;
        }
	}

    /// <summary>
    /// Hides only this panel, and only if it is active in the hierarchy, then broadcasts
    /// TIPS_DISACTIVE. No event is sent when the panel was already hidden.
    /// </summary>
    void OnClickbtnDisActiveTips(GameObject go)
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
            PrireLin.Managers.EventManager.instance.DispatchEvent(PrireLin.Managers.EventManager.instance, "TIPS_DISACTIVE");
        }
    }

	/// <summary>
	/// Unlike the hide button, this removes all tips through UIManager, not just this one.
	/// </summary>
	void OnClickbtnCloseTips(GameObject go)
	{
		ClearTips();
	}
    void OnEnable()
    {
        mInstance = this;
    }
    void Start()
    {
        //根据isTemp判断是否需要临时性进行显示,如果是临时必须添加到队列中
		if(isTemp)
        {
			// Start runs once per component, so re-enabling the panel does not add it to the list
			// again.
			ManagerTemplate<UIManager>.instance.activeTipsList.Add(this);
		}
    }

	void OnDestroy()
	{
		mInstance = null;
	}

	void OnDisable()
	{
    }

	/// <summary>
	/// tips内容初始化
	/// </summary>
	virtual protected void _InitTipsFunc() { }

	/// <summary>
	/// 显示tips
	/// </summary>
	virtual protected void _OnShowTips() { }
	/// <summary>
	/// 移除tips
	/// </summary>
	virtual protected void _OnRemoveTips() { }
    /// <summary>
    /// 指定Tips移除电泳颜色
    /// </summary>
    virtual protected void _RemoveTips(params System.Object[] args) { }

	/// <summary>
	/// 设置style显示
	/// </summary>
	virtual protected void _SetTipsStyle() { }
	/// <summary>
	/// 显示tips内容
	/// </summary>
	virtual protected void _SetTipsContent() { }

	/// <summary>
	/// 设置Tips内容
	/// </summary>
	void SetTipsContent(TipsContent tipscontent , NetProtocol.GemstoneColumnInfo stone_resp = null)
	{
		// A null content skips all layout; ShowTipsContent still runs the style hook afterwards.
		if(tipscontent != null)
		{         
			// All three separators start hidden; each one is turned back on only when the section
			// it divides has text.
			if(nLine_1 != null)
			{
				nLine_1.SetActive(false);
			}
			if(nLine_2 != null)
			{
				nLine_2.SetActive(false);
            }
			if(nLine_3 != null)
			{
				nLine_3.SetActive(false);
			}

			background.spriteName = tipscontent.tipssp;
           
            txtTipsName.text = tipscontent.tipsName;
            txtTipsName.gradientBottom = tipscontent.nameColor;
            spNameBG.spriteName = tipscontent.spNameBG;
			if(txtBindHint != null)
			{
				txtBindHint.gameObject.SetActive(tipscontent.isBind);
				txtBindHint.gameObject.transform.localPosition = new Vector3((txtTipsName.width / 2) + 5, - txtTipsName.height / 2,0);
			}
			if(txtPower != null)
			{
				if(tipscontent.tipsPower != 0)
				{
					txtPower.gameObject.SetActive(true);
					txtPower.text = tipscontent.tipsPower.ToString();
				}
				else
				{
					txtPower.gameObject.SetActive(false);
				}
			}
			
			// Y values grow more negative downward. With a power value the use-condition block
			// starts at -105, leaving 30 units for the power line; without one it starts at -75.
			if(tipscontent.tipsPower != 0)
			{
				txtTipsUseCond.gameObject.transform.localPosition = new Vector3(txtTipsUseCond.gameObject.transform.localPosition.x,-105,0);
			}
			else
			{
				txtTipsUseCond.gameObject.transform.localPosition = new Vector3(txtTipsUseCond.gameObject.transform.localPosition.x,-75,0);
			}
			
			txtTipsUseCond.text = tipscontent.tipsUseCond;
			
			Vector3 UseCondSize = txtTipsUseCond.printedSize;
			// The base properties go 20 units below the bottom of the use-condition text. Example:
			// use-condition at -105 with a printed height of 60 places the properties at -185.
			txtTipsProperty.transform.localPosition = txtTipsUseCond.transform.localPosition - new Vector3(0,UseCondSize.y + 20,0);
			
			txtTipsProperty.text = tipscontent.tipsProperty;

			if(tipscontent.tipsRandomProperty != string.Empty)
			{
				// Unlike the properties label, the random block and nLine_3 are moved relative to
				// their current positions, by the properties' height plus 18 and plus 15.
				txtTipsRandomProperty.gameObject.transform.localPosition -= new Vector3(0,txtTipsProperty.printedSize.y + 18,0);
				
				if(nLine_3 != null)
				{
					nLine_3.transform.localPosition -= new Vector3(0,txtTipsProperty.printedSize.y + 15,0);
					nLine_3.SetActive(true);
				}
			}
			else
			{
				if(nLine_3 != null)
				{
					nLine_3.SetActive(false);
				}
			}
			
			if(txtTipsRandomProperty != null)
			{
				txtTipsRandomProperty.text = tipscontent.tipsRandomProperty;
			}

			if(nStoneSp != null)
			{
				if(tipscontent.tipsStoneProperty != string.Empty)
	            {
					nStoneSp.gameObject.SetActive(true);

					if(stone_resp != null)
					{
						for(int i  = 0 ; i < stone_resp.cells.Length ; i ++)
						{
							if(nKuangList != null && i < nKuangList.Count)
							{
								// is_open 0 and 1 pick different frame sprites; any other value
								// leaves the frame's current sprite.
								if(stone_resp.cells[i].is_open == 0)
								{
									nKuangList[i].spriteName = "BB_TB_1";
								}
								else if(stone_resp.cells[i].is_open == 1 )
								{
									nKuangList[i].spriteName = "GG_BJ_1";
								}
							}
							if(nStoneList != null && i < nStoneList.Count)
							{
								// A gem whose goods id has no config shows the "empty" sprite. A
								// known gem gets its icon, drawn black when is_valid is 0 and
								// white when it is 1.
								Config.Goodscfg vStoneGood = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(stone_resp.cells[i].goods_id);
								if(vStoneGood != null)
								{
									ManagerTemplate<AniResManager>.instance.SetItemIcon(nStoneList[i],vStoneGood.icon);
									if(stone_resp.cells[i].is_valid == 0)
									{
										nStoneList[i].color = Color.black;
									}
									else if(stone_resp.cells[i].is_valid == 1 )
									{
										nStoneList[i].color = Color.white;
									}
								}
								else
								{
									nStoneList[i].spriteName = "empty";
								}
							}
						}
					}

					// The gem strip is moved down past the base and random property text plus 35,
					// and the first separator past the same height plus 22.
					nStoneSp.transform.localPosition = nStoneSp.transform.localPosition - new Vector3(0,txtTipsProperty.printedSize.y + txtTipsRandomProperty.printedSize.y + 35,0);
					
					if(nLine_1 != null)
					{
						nLine_1.transform.localPosition = nLine_1.transform.localPosition - new Vector3(0,txtTipsProperty.printedSize.y + txtTipsRandomProperty.printedSize.y + 22,0);
						nLine_1.SetActive(true);
					}
	            }
	            else
	            {
	                nStoneSp.gameObject.SetActive(false);
	            }
			}
            //强化属性的起始位置
            Vector2 basicPropertyPrintedSize = txtTipsProperty.printedSize + txtTipsRandomProperty.printedSize;
			if(nStoneSp != null && nStoneSp.gameObject.activeInHierarchy )
			{
                basicPropertyPrintedSize += nStoneSp.localSize + new Vector2(0, 32);
			}
			// Gem text and strengthen text share one label. Gem text wins when both are present,
			// so strengthen text, including the mount-equipment activation text, shows only when
			// there are no gem properties.
			if(tipscontent.tipsStoneProperty != string.Empty)
			{
                // Placed 10 units below the block measured above, with other info 5 units below
                // its printed text.
                txtTipsStrengthenProperty.transform.localPosition = txtTipsProperty.transform.localPosition - new Vector3(0, basicPropertyPrintedSize.y + 10, 0);
				txtTipsStrengthenProperty.text = tipscontent.tipsStoneProperty;

                Vector4 StrengthenPropertySize = txtTipsStrengthenProperty.printedSize;
                txtTipsOtherInfo.transform.localPosition = txtTipsStrengthenProperty.transform.localPosition - new Vector3(0, StrengthenPropertySize.y + 5, 0);
                txtTipsOtherInfo.text = tipscontent.tipsOtherInfo;
			}
			else if(tipscontent.tipsStrengthenProperty != string.Empty)
			{
                txtTipsStrengthenProperty.transform.localPosition = txtTipsProperty.transform.localPosition - new Vector3(0, basicPropertyPrintedSize.y + 10, 0);
				txtTipsStrengthenProperty.text = tipscontent.tipsStrengthenProperty;

                Vector4 StrengthenPropertySize = txtTipsStrengthenProperty.printedSize;
                txtTipsOtherInfo.transform.localPosition = txtTipsStrengthenProperty.transform.localPosition - new Vector3(0, StrengthenPropertySize.y + 5, 0);
                txtTipsOtherInfo.text = tipscontent.tipsOtherInfo;
			}
            else
            {
                // Clearing the label matters: the separator test below and the background sum both
                // read this label's text and size.
                txtTipsStrengthenProperty.text = string.Empty;
                // With no strengthen or gem section, other info sits 25 units below the base block
                // instead.
                txtTipsOtherInfo.transform.localPosition = txtTipsProperty.transform.localPosition - new Vector3(0, basicPropertyPrintedSize.y + 25, 0);
                txtTipsOtherInfo.text = tipscontent.tipsOtherInfo;

            }

			// The second separator appears only when there is other info; its offset depends on
			// whether the strengthen label has text.
			if(tipscontent.tipsOtherInfo != string.Empty && nLine_2 != null)
			{
				if( txtTipsStrengthenProperty.text != string.Empty)
				{
                    // This branch reads nStoneSp.localSize when nStoneSp is assigned; without it no
                    // gem strip height is added.
                    nLine_2.transform.localPosition = nLine_2.transform.localPosition - new Vector3(0, txtTipsProperty.printedSize.y + txtTipsRandomProperty.printedSize.y + txtTipsStrengthenProperty.printedSize.y + (nStoneSp != null ? nStoneSp.localSize.y : 0) + 48, 0);
				}
				else
				{
                    nLine_2.transform.localPosition = nLine_2.transform.localPosition - new Vector3(0, txtTipsProperty.printedSize.y + txtTipsRandomProperty.printedSize.y + 25, 0);
				}
				
				nLine_2.SetActive(true);
			}
			
			if (background != null)
			{
				// All three branches add 118 units of fixed padding to the summed printed heights;
				// the third leaves out the strengthen label. Example: name 30, use-condition 60,
				// properties 80 and empty other info give 170 + 118 = 288.
				if(tipscontent.tipsStoneProperty != string.Empty)
				{
				    mSize = txtTipsName.printedSize + txtTipsUseCond.printedSize + txtTipsProperty.printedSize + txtTipsStrengthenProperty.printedSize + 
							txtTipsOtherInfo.printedSize;
					
					background.height = Mathf.RoundToInt(mSize.y) + 118;
				}
				else if( tipscontent.tipsStrengthenProperty != string.Empty)
				{
					mSize = txtTipsName.printedSize + txtTipsUseCond.printedSize + txtTipsProperty.printedSize + 
							txtTipsStrengthenProperty.printedSize + txtTipsOtherInfo.printedSize;
					
					background.height = Mathf.RoundToInt(mSize.y) + 118;
				}
				else
				{
					mSize = txtTipsName.printedSize + txtTipsUseCond.printedSize + txtTipsProperty.printedSize + 
							txtTipsOtherInfo.printedSize;
					
					background.height = Mathf.RoundToInt(mSize.y) + 118;
				}

				// The gem strip and random property heights are added afterwards, because they
				// were left out of mSize.
				if(nStoneSp != null && nStoneSp.gameObject.activeInHierarchy )
				{
					background.height += Mathf.RoundToInt(nStoneSp.localSize.y);
				}

				if(tipscontent.tipsRandomProperty != string.Empty)
				{
					background.height += Mathf.RoundToInt(txtTipsRandomProperty.printedSize.y);
				}
				
				// The collider matches the background's width and height at a depth of 3. Centring
				// it at -height/2 makes its top edge sit at the panel origin.
				backgroundCollider.size = new Vector3(background.width,background.height,3);
				backgroundCollider.center = new Vector3(0,-background.height / 2,0);
			}
			
			// Called last so that a subclass override sees the final positions, texts and
			// background size.
			_SetTipsContent();
		}
	}
	
    /// <summary>
    /// 显示指定tips暂时显示文字
    /// </summary>
    /// <param name="itemtipsText"></param>
    public void ShowTextDirectly(string itemtipsText)
    {
        // Null or empty text is ignored and keeps the text already shown.
        if (mInstance != null && tipText != null && !string.IsNullOrEmpty(itemtipsText))
        {
            tipText.text = itemtipsText;
        }

    }


	/// <summary>
	/// 显示tips
	/// </summary>
	public void ShowTipsContent(TipsContent tipscontent , NetProtocol.GemstoneColumnInfo stone_resp = null)
	{
		if(mInstance != null)
		{
			// Layout runs before the style hook, so the style hook can rely on label positions and
			// sizes.
			SetTipsContent(tipscontent,stone_resp);
			_SetTipsStyle();
		}
	}
	
	public void ClearTips()
	{
		ManagerTemplate<UIManager>.instance.RemoveAllTips();
	}

    /// <summary>
    /// Deep-copies the goods config, building new PropertyList objects for equipAttr.addProperty,
    /// while percentageProperty is assigned as is. The gem summing in FormatTipsContent adds into
    /// these property objects, so working on copies keeps the values returned by GetGoodsCfg
    /// unchanged. des.equipAttr and its addProperty list must not be null.
    /// </summary>
    static Config.Goodscfg CloneGoodsConfig(Config.Goodscfg des)
    {
        Config.Goodscfg retConfig = new Config.Goodscfg();
        retConfig.id = des.id;
        retConfig.goodsName = des.goodsName;
        retConfig.icon = des.icon;
        retConfig.sceneResId = des.sceneResId;
        retConfig.panelResId = des.panelResId;
        retConfig.intro = des.intro;
        retConfig.type = des.type;
        retConfig.subtype = des.subtype;
        retConfig.bind = des.bind;
        retConfig.sellPrice = des.sellPrice;
        retConfig.sell = des.sell;
        retConfig.career = des.career;
        retConfig.sex = des.sex;
        retConfig.level = des.level;
        retConfig.color = des.color;
        retConfig.expireTime = des.expireTime;
        retConfig.maxOverlap = des.maxOverlap;
        retConfig.suitId = des.suitId;
        retConfig.canDecompose = des.canDecompose;
        retConfig.opearType = des.opearType;
        retConfig.useCond = des.useCond;
        retConfig.canCompose = des.canCompose;
        retConfig.canStrengthen = des.canStrengthen;
        retConfig.otherValue = des.otherValue;
        retConfig.otherBuffer = des.otherBuffer;
        retConfig.otherPackage = des.otherPackage;
        retConfig.otherProperty = des.otherProperty;
        retConfig.exp = des.exp;
        retConfig.score = des.score;
        retConfig.typeDes = des.typeDes;
        retConfig.name = des.name;
        retConfig.composeRecipeId = des.composeRecipeId;
        retConfig.canEvolution = des.canEvolution;
        retConfig.evolutionRecipe = des.evolutionRecipe;
        retConfig.cd = des.cd;
        retConfig.equipAttr = new Config.EquipAttr();
        retConfig.equipAttr.percentageProperty = des.equipAttr.percentageProperty;
        retConfig.equipAttr.addProperty = new List<Config.PropertyList>();
        for (int i = 0; i < des.equipAttr.addProperty.Count; ++i )
        {
            Config.PropertyList p = new Config.PropertyList();
            p.propertyType = des.equipAttr.addProperty[i].propertyType;
            p.propertyValue = des.equipAttr.addProperty[i].propertyValue;
            retConfig.equipAttr.addProperty.Add(p);
        }
        return retConfig;
    }

	/// <summary>
	/// 格式化Tips内容
	/// </summary>
	/// <returns>The tips content.</returns>
	/// <param name="item">Item.</param>
	public static TipsContent FormatTipsContent(InvGameItem item, int isRoleEquip = -1, bool isActive = false, NetProtocol.GemstoneColumnInfo stone = null)
	{
		// Builds every section as markup text for SetTipsContent. Colour tags such as [00ff00]
		// open a colour and [-] closes it. isRoleEquip below 0 (the default) hides the count line,
		// and stone null skips the gem section.
		TipsContent tipscontent = new TipsContent();

		// Picks the background sprite by goods type; the jewel subtype of the strengthen-helper
		// type uses the same sprite as the default case.
		switch (item.itemcfg.type)
		{
		case (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIPSTRENGTHENHELPER:
			if(item.itemcfg.subtype == (int)BagManager.BagGoodTypeExt.BAG_EQUIT_ATTACHED_TYPE_JEWL)
			{
				tipscontent.tipssp = "TIPS_BJ_03";
			}
			else
			{
				tipscontent.tipssp = "TIPS_BJ_01";
			}
			break;
		case (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIP:
		case (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_MOUNTEQUIP:
			tipscontent.tipssp = "TIPS_BJ_02";
			break;
            
		default:
			tipscontent.tipssp = "TIPS_BJ_03";
			break;
		}

        // Bold name; when the item is strengthened, "+N" is appended. Example: strengthen 5 gives
        // the name followed by "+5".
        tipscontent.tipsName = "[b]" + item.itemcfg.name;
		if(item.miteminfo != null && item.miteminfo.strengthen > 0)
		{
			tipscontent.tipsName = tipscontent.tipsName + "+" + item.miteminfo.strengthen.ToString() + "[-]";
		}
        tipscontent.nameColor = InvGameItem.GetColor(item.itemcfg);
        tipscontent.spNameBG = InvGameItem.GetColorNameBG(item.itemcfg);

        //装备要显示显示战斗力
        if (item.itemcfg.type == (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIP || item.itemcfg.type == (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIPSTRENGTHENHELPER 
            || item.itemcfg.type == (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_MOUNTEQUIP)
        {
            // Only the three equipment-like types get a power value; 0 for any other type makes
            // SetTipsContent hide the power label and move the use-condition block up.
            tipscontent.tipsPower = (int)ManagerTemplate<ItemManager>.instance.CalEquipServerPower(item, false);
        }
        else
        {
            tipscontent.tipsPower = 0;
        }

		string tipsUseCond = "[ebcca7]";
		// The job text defaults to red and turns green when the player's career matches the item's
		// or the item's career is 0.
		string CareerStr = "[ff0000]" + PrireLin.Managers.OTManager.instance.GetOT(item.requireJob.ToString()) + "[-]";
		
		if(PlayerManager.me.career == item.itemcfg.career || item.itemcfg.career == 0)
		{
			CareerStr = "[00ff00]" + PrireLin.Managers.OTManager.instance.GetOT(item.requireJob.ToString()) + "[-]";
		}
		tipsUseCond = tipsUseCond + PrireLin.Managers.OTManager.instance.GetOT("TIPS_JOB",new string[]{CareerStr}) + "\n";

		// The level turns green when the player's level is at least the required level. Mount
		// equipment uses its own text key for this line.
		string LevelStr = "[ff0000]" + item.itemcfg.level;
		
		if(PlayerManager.me.lv >= item.itemcfg.level)
		{
			LevelStr = "[00ff00]" + item.itemcfg.level;
		}

		if(item.itemcfg.type == (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_MOUNTEQUIP)
		{
			tipsUseCond = tipsUseCond + PrireLin.Managers.OTManager.instance.GetOT("TIPS_MOUNT_LEVEL",new string[]{LevelStr})+ "\n";
		}
		else
		{
            tipsUseCond = tipsUseCond + PrireLin.Managers.OTManager.instance.GetOT("TIPS_LEVEL", new string[] { LevelStr }) + "\n";
		}
		
		// Quality text is looked up by a key built from the colour number. Example: colour 3 looks
		// up "COLOR_C_3".
		string qualityStr = "COLOR_C_"+item.itemcfg.color;
		qualityStr = PrireLin.Managers.OTManager.instance.GetOT(qualityStr);
		
		
		tipsUseCond = tipsUseCond + PrireLin.Managers.OTManager.instance.GetOT("TIPS_QUALITY",new string[]{qualityStr});
		
		tipscontent.tipsUseCond = tipsUseCond;

		string tipsProperty = string.Empty;

		// Types other than the equipment-like ones and runes show their intro text. Equipment-like
		// types that are not the jewel subtype get a titled property list, and the jewel subtype
		// falls back to its intro.
		if(item.itemcfg.type != (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIP && 
		   item.itemcfg.type != (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIPSTRENGTHENHELPER &&
		   item.itemcfg.type != (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_MOUNTEQUIP &&
		   item.itemcfg.type != (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_RUNE)
		{
			tipsProperty = tipsProperty + item.itemcfg.intro;
		}
		else if (item.itemcfg.subtype != (int)BagManager.BagGoodTypeExt.BAG_EQUIT_ATTACHED_TYPE_JEWL)
		{
            tipsProperty = tipsProperty + PrireLin.Managers.OTManager.instance.GetOT("property_title_base") + "\n";

			List<ItemManager.ItemProperty> itemproperties = null;

			if(item.itemcfg.type != (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIPSTRENGTHENHELPER 
				&& item.itemcfg.type != (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_MOUNTEQUIP)
			{
				//不是装备或者不是装备强化辅助道具				
				itemproperties = ManagerTemplate<ItemManager>.instance.FormatItemProperty(item.itemcfg.equipAttr.addProperty);

                //只有装备有强化属性
                if (item.miteminfo != null && item.miteminfo.strengthen > 0 && item.miteminfo.property_list.Length > 0)
                {
                    List<NetProtocol.GoodsPropertyList> serverPropertyList = new List<NetProtocol.GoodsPropertyList>(item.miteminfo.property_list);
                    itemproperties = ManagerTemplate<ItemManager>.instance.FormatEquipProperty_sunny(item.itemcfg.equipAttr.addProperty, serverPropertyList,true);
                }
			}
			else
			{
				itemproperties = ManagerTemplate<ItemManager>.instance.FormatItemPropertyStone(item.itemcfg.equipAttr.addProperty);
			}
			
			// The joining loop puts a newline after every entry except the last, so three entries
			// give "a\nb\nc". The same pattern repeats for every list below.
			int count = 1;
			foreach(ItemManager.ItemProperty iteminfo in itemproperties)
			{
				if(count < itemproperties.Count)
				{
					tipsProperty = tipsProperty + iteminfo.key + iteminfo.value + "\n";
					count ++;
				}
				else
				{
					tipsProperty = tipsProperty + iteminfo.key + iteminfo.value;
				}
				
			}
		}
		else
		{
			tipsProperty = item.itemcfg.intro;
		}
		
		// Runes, by type or subtype, also show their intro in an extra coloured line after the
		// properties.
		if(item.itemcfg.subtype == (int)BagManager.BagGoodTypeExt.BAG_EQPUIT_RUNE_TYPE || item.itemcfg.type == (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_RUNE)
		{
			tipsProperty = tipsProperty + "\n[ff8200]" + item.itemcfg.intro;
		}
		tipsProperty = tipsProperty + "[-]";
		tipscontent.tipsProperty = tipsProperty;


		string tipsRandomProperty = string.Empty;
		
		// Random properties apply only to plain equipment flagged is_random. A flagged item with
		// an empty server list shows the title followed by "???".
		if(item.miteminfo != null && 
		   item.itemcfg.type == (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIP &&
		   item.miteminfo.is_random != 0)
		{
            tipsRandomProperty = tipsRandomProperty + PrireLin.Managers.OTManager.instance.GetOT("property_title_random") + "\n";

			if(item.miteminfo.rand_property_list.Length > 0)
			{
				List<NetProtocol.RandPropertyList> randomproperty = new List<NetProtocol.RandPropertyList>(item.miteminfo.rand_property_list);
				List<ItemManager.ItemProperty> itemrandproperties = ManagerTemplate<ItemManager>.instance.FormatItemRandomProperty(randomproperty,item);
				
				int randcount = 1;
				foreach(ItemManager.ItemProperty itemrandinfo in itemrandproperties)
				{
					if(randcount < itemrandproperties.Count)
					{
						tipsRandomProperty = tipsRandomProperty + itemrandinfo.key + itemrandinfo.value + "\n";
						randcount ++;
					}
					else
					{
						tipsRandomProperty = tipsRandomProperty + itemrandinfo.key + itemrandinfo.value;
					}
				}
			}
			else
			{
				tipsRandomProperty += "???";
			} 
		}
		
		tipscontent.tipsRandomProperty = tipsRandomProperty;


		string tipsStrengthenProperty = string.Empty;
		
		// Strengthen text is built only for the strengthen-helper type. When stone_lv is above 0,
		// each server property is kept only if isCanAdd accepts its key; otherwise all of them are
		// kept.
		if(item.miteminfo != null && ( item.miteminfo.strengthen > 0 || item.miteminfo.stone_lv > 0))
		{
			if(item.itemcfg.type == (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_EQUIPSTRENGTHENHELPER)
			{
				tipsStrengthenProperty = tipsStrengthenProperty + "[00ff00]" + PrireLin.Managers.OTManager.instance.GetOT("property_title_strengthen") + "\n";
				if(item.miteminfo.property_list.Length > 0)
				{
					List<NetProtocol.GoodsPropertyList> propertylist = new List<NetProtocol.GoodsPropertyList>(item.miteminfo.property_list);
                    List<NetProtocol.GoodsPropertyList> newpropertylist = new List<NetProtocol.GoodsPropertyList>();

                    foreach (NetProtocol.GoodsPropertyList goodsItem in propertylist)
                    {
                        byte key = goodsItem.key;
                        if (item.miteminfo.stone_lv > 0)
                        {
                            if (ManagerTemplate<ItemManager>.instance.isCanAdd(key))
                            {
                                newpropertylist.Add(goodsItem);
                            }
                        }
                        else
                        {
                            newpropertylist.Add(goodsItem);
                        }
                    }

					List<ItemManager.ItemProperty> itemStrengthenproperties = ManagerTemplate<ItemManager>.instance.FormatItemProperty(newpropertylist);
					
					int st_count = 1;
					foreach(ItemManager.ItemProperty st_iteminfo in itemStrengthenproperties)
					{
						if(st_count < itemStrengthenproperties.Count)
						{
							tipsStrengthenProperty = tipsStrengthenProperty + st_iteminfo.key + st_iteminfo.value + "\n";
							st_count ++;
						}
						else
						{
							tipsStrengthenProperty = tipsStrengthenProperty + st_iteminfo.key + st_iteminfo.value;
						}
						
					}
				}
			}
		}
		
		tipscontent.tipsStrengthenProperty = tipsStrengthenProperty;


        //处理符石属性
		string tipsStoneProperty = string.Empty;
        // Sums the properties of every gem cell that is both open and valid, merging entries by
        // property type. Example: two valid cells each adding type 3 with value 10 yield one entry
        // of 20. Without any matching property the section stays empty.
        if(stone != null)
        {
            List<Config.PropertyList> alllist = new List<Config.PropertyList>();
            for (int i = 0; i < stone.cells.Length; i++ )
            {

                Config.Goodscfg goods = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(stone.cells[i].goods_id);
                if (goods != null)
                {
                    goods = CloneGoodsConfig(goods);
                }
                if (goods != null && stone.cells[i].is_open == 1 && stone.cells[i].is_valid == 1)
                {
                    foreach (var property in goods.equipAttr.addProperty)
                    {
                        int findNo = alllist.FindIndex(e => e.propertyType == property.propertyType);
                        if (findNo != -1)
                        {
                            alllist[findNo].propertyValue += property.propertyValue;
                        }
                        else
                        {
                            // The first occurrence of each type is added by reference to the
                            // cloned property, which later gems then add into.
                            alllist.Add(property);
                        }
                    }
                }
               
            }
            if (alllist.Count > 0)
            {
                tipsStoneProperty = tipsStoneProperty + "[00ff00]" + PrireLin.Managers.OTManager.instance.GetOT("property_title_stone") + "\n";
                var st_iteminfos = ManagerTemplate<ItemManager>.instance.FormatItemPropertyStone(alllist);
                int st_count = 1;
                foreach (ItemManager.ItemProperty st_iteminfo in st_iteminfos)
                {
                    if (st_count < st_iteminfos.Count)
                    {
                        tipsStoneProperty = tipsStoneProperty + st_iteminfo.key + st_iteminfo.value + "\n";
                        st_count++;
                    }
                    else
                    {
                        tipsStoneProperty = tipsStoneProperty + st_iteminfo.key + st_iteminfo.value;
                    }

                }
            }
        }
		
		tipscontent.tipsStoneProperty = tipsStoneProperty;

		string tipsOtherInfo = string.Empty;
		if(item.luck != 0)
		{
			tipsOtherInfo = tipsOtherInfo + "[ffff00]" + PrireLin.Managers.OTManager.instance.GetOT("TITLE_LUCK",new string[]{item.luck.ToString()}) + "[-]\n";
		}

        //装备显示投保次数
        if (isRoleEquip >= 0)
        {
            tipsOtherInfo = tipsOtherInfo + "[00ff00]投保次数：" + isRoleEquip.ToString() + "[-]\n";
        }

        //坐骑装备活动条件显示
        if (item.itemcfg.type == (int)BagManager.BagGoodTypeMainExt.BAG_BUSS_MOUNTEQUIP)
        {
            // When mount equipment has an extra-attribute config, its condition and attribute
            // lines replace the strengthen text, which is green when isActive and red otherwise.
            // Mount equipment with no config keeps the strengthen text built above.
            Config.MountEquipExtraAttrs vCfg = ManagerTemplate<MountManager>.instance.GetMountEquipAddCfg(item.itemcfg.id);
            if (vCfg != null)
            {
                string tipsMountActive = "[ff0000]";
                if (isActive)
                {
                    tipsMountActive = "[00ff00]";
                }
                string tipsMountInfo = vCfg.condition + "\n";
                List<ItemManager.ItemProperty> st_MountActiveItems = ManagerTemplate<ItemManager>.instance.FormatItemPropertyStone(vCfg.attrs.add);
                int st_count = 1;
                foreach (ItemManager.ItemProperty st_MAItem in st_MountActiveItems)
                {
                    if (st_count < st_MountActiveItems.Count)
                    {
                        tipsMountInfo = tipsMountInfo + tipsMountActive + st_MAItem.key + st_MAItem.value + "[-]\n";
                        st_count++;
                    }
                    else
                    {
                        tipsMountInfo = tipsMountInfo + tipsMountActive + st_MAItem.key + st_MAItem.value + "[-]";
                    }
                }

                tipscontent.tipsStrengthenProperty = tipsMountInfo;
            }
        }

		tipscontent.tipsOtherInfo = tipsOtherInfo;

		return tipscontent;
	}
}
