/*
 * Hosts the crafting panel's six pages, each instantiated through a ClonePrefab. It switches pages
 * by sending CRAFT_REF_PANEL_WITH_INDEX, both from the page buttons and from _FunPanel's function
 * strings. While enabled it listens for protocol 13018 to refresh the three currency labels. It
 * also binds the page buttons to red points and recomputes the compose and strengthen red points.
 */
using Craft_Hot_Point_Name = CraftNotes;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.LitMVC;
using PrireLin.Managers;
using NetProtocol;
using Config;

/// <summary>
/// 炼化界面
/// </summary>
public class CraftPanel : Panel
{
	public UIToggle StrengthenToggle;
	public UIToggle togCancelPage;

	/// <summary>
	/// 分解页面控件
	/// </summary>
	public CraftPageDecompose pageDecompose
	{
		// Each property casts its ClonePrefab's instance to that page's type; page1 to page6 hold
		// decompose, compose, strengthen, evolution, transfer and refresh.
		get { return (CraftPageDecompose)page1.instance; }
	}

	/// <summary>
	/// 合成页面控件
	/// </summary>
	public CraftPageCompose pageCompose
	{
		get { return (CraftPageCompose)page2.instance; }
	}
	public CraftPageStrengthen pageStrengthen
	{
		get { return (CraftPageStrengthen)page3.instance; }
	}
	public CraftPageEvolution pageEvolution
	{
		get { return (CraftPageEvolution)page4.instance; }
	}
	public CraftPageTransfer pageTransfer
	{
		get { return (CraftPageTransfer)page5.instance; }
	}
	public CraftPageRefresh pageRefresh
	{
		get { return (CraftPageRefresh)page6.instance; }
	}

	public ClonePrefab page1;
	public ClonePrefab page2;
	public ClonePrefab page3;
	public ClonePrefab page4;
	public ClonePrefab page5;
	public ClonePrefab page6;

	public UIButton btnClosePanel;


	public UILabel textMoney;
	public UILabel textBlind;
	public UILabel textGold;

	public List<UIToggle> togpagelist = new List<UIToggle>();
	public List<UIButton> btnPageList = new List<UIButton>();

	/// <summary>
	/// When false, CheckPageStrengthenHint always sets the strengthen red point to 0.
	/// </summary>
	bool isNeedStrengthenHint = true;


	void OnEnable()
	{
		// The listener is added only while the panel is enabled and removed in OnDisable.
		ProtocolManager.instance.AddProtocolListener(13018, UpdateMoney);
	}

	void OnDisable()
	{
		ProtocolManager.instance.RemoveProtocolListener(13018, UpdateMoney);
		// If the player has clicked a stone or material, its first-time red flag is cleared on
		// close, and the compose red point is then recalculated.
		if (ManagerTemplate<CraftManager>.instance.isHasClickStone)
		{
			ManagerTemplate<CraftManager>.instance.isFirstStoneRed = false;
		}
		if (ManagerTemplate<CraftManager>.instance.isHasClickMeti)
		{
			ManagerTemplate<CraftManager>.instance.isFirstMetiRed = false;
		}
		CheckPageComposeHint();
	}

	public void UpdateMoney(params object[] args)
	{
		textMoney.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.bind_coin);
		textBlind.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.bind_gold);
		textGold.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.gold);
	}

	protected override void _FirstInit()
	{
		btnPageList.ForEach(e =>
		{
			Pool.GetComponent<UIEventListener>(e).onClick = OnClickbtnPage;
		});
		//默认选中的页面;
		Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, 2);

	}
	void OnClickbtnPage(GameObject go)
	{
		//选中的按钮
		int selectindex = btnPageList.FindIndex(e => { return e.gameObject == go; });
		if (selectindex != -1)
		{
			Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, selectindex); ;
		}
		switch (selectindex)
		{
			// Opening page 1 turns on isNeedRecipeHint, which CheckPageComposeHint needs before it
			// can show the compose red point.
			case 1:
				{
					//合成需要提示
					ManagerTemplate<CraftManager>.instance.isNeedRecipeHint = true;
					break;
				}
			case 2:
				{
					break;
				}
			default:
				{
					break;
				}
		}
	}

	protected override void _Init()
	{
		Pool.GetComponent<UIEventListener>(btnClosePanel).onClick = OnClickClosePanel;

		//注册红点
		ManagerTemplate<RedPointManager>.instance.bindView(RedPointConstant.CRAFT_PAGE1_DECOMPOSE, btnPageList[0].hint);
		ManagerTemplate<RedPointManager>.instance.bindView(RedPointConstant.CRAFT_PAGE2_COMPOSE, btnPageList[1].hint);
		ManagerTemplate<RedPointManager>.instance.bindView(RedPointConstant.CRAFT_PAGE3_STRENGTH, btnPageList[2].hint);
		ManagerTemplate<RedPointManager>.instance.bindView(RedPointConstant.CRAFT_PAGE4_ENVOTHION, btnPageList[3].hint);
		ManagerTemplate<RedPointManager>.instance.bindView(RedPointConstant.CRAFT_PAGE5_TRANSFER, btnPageList[4].hint);
	}
	public override void _RefreshPanel()
	{
		Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL);
		UpdateMoney();


	}

	void OnClickClosePanel(GameObject go)
	{
		// Closing waits 0.1s, then _close hides the panel through a notification.
		Invoke("_close", 0.1f);
	}

	void _close()
	{
		Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_SHOW_PANEL, false);
	}

	public override void _FunPanel(string funType)
	{

		// A string longer than one character is read as "prefix#recipeId", e.g. "1#1001" switches
		// to page 1 and, if recipe 1001 exists and is open, selects it; otherwise tip 367 is
		// shown. A "0" or "1" prefix needs a '#' followed by an integer.
		if (funType.Length > 1)
		{
			string[] splitString = funType.Split('#');
			switch (splitString[0])
			{
				case "0":
				case "1":
					{
						//合成家族消息
						Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, 1);
						int recipeId = int.Parse(splitString[1]);
						Config.Composecfg tmprecipe = ManagerTemplate<CraftManager>.instance.GetComposeRecipe(recipeId);
						if (tmprecipe != null)
						{
							if (ManagerTemplate<CraftManager>.instance.isRecipeOpen(tmprecipe))
							{
								StartCoroutine(SendComposeRecipe(tmprecipe));
							}
							else
							{
								TipsManager.ShowTip(367);
							}
						}
						break;
					}
				default:
					{
						break;
					}
			}

		}
		else
		{
			// Single-character codes "1" to "5" open that page index, and "0" also opens page 2;
			// any other code, including an empty string, does nothing.
			switch (funType)
			{
				case "0":
					{
						Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, 2);
						break;
					}
				case "1":
					{
						Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, 1);
						break;
					}
				case "2":
					{
						Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, 2);
						break;
					}
				case "3":
					{
						Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, 3);
						break;
					}
				case "4":
					{
						Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, 4);
						break;
					}
				case "5":
					{
						Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_REF_PANEL_WITH_INDEX, 5);
						break;
					}
				default:
					{
						break;
					}
			}
		}



	}

	private IEnumerator SendDecomposeItem(InvGameItem item)
	{
		// Waits half a second before sending the chosen decompose item.
		yield return new WaitForSeconds(0.5f);
		if (item != null)
		{
			Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_CHOOSE_DECOMPOSE_ITEM_OUTSIDE, item);
		}
	}

	private IEnumerator SendComposeRecipe(Config.Composecfg recipe)
	{
		// Runs half a second after the page-switch notification, then locates the recipe and
		// selects it.
		yield return new WaitForSeconds(0.5f);
		if (recipe != null)
		{
			Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_LOCATE_RECIPE, recipe);
			Facade.Instance.SendNotification(Craft_Hot_Point_Name.CRAFT_CHOOSE_RECIPE, recipe);
		}
	}

	public void CheckPageComposeHint()
	{
		// Shows the compose red point only when the hint flag is set and at least one recipe can
		// be used.
		if (ManagerTemplate<CraftManager>.instance.isNeedRecipeHint)
		{
			if (ManagerTemplate<CraftManager>.instance.HasRecipeCanUse())
			{
				ManagerTemplate<RedPointManager>.instance.updateRedPoint(RedPointConstant.CRAFT_PAGE2_COMPOSE, 1);
			}
			else
			{
				ManagerTemplate<RedPointManager>.instance.updateRedPoint(RedPointConstant.CRAFT_PAGE2_COMPOSE, 0);
			}
		}
		else
		{
			ManagerTemplate<RedPointManager>.instance.updateRedPoint(RedPointConstant.CRAFT_PAGE2_COMPOSE, 0);
		}
	}

	public void CheckPageStrengthenHint()
	{
		// Shows the strengthen red point only when the flag is set and some equipment can be
		// strengthened.
		if (isNeedStrengthenHint)
		{
			if (ManagerTemplate<ItemManager>.instance.HasEquipCanStrengthen())
			{
				RedPointNode tmp = ManagerTemplate<RedPointManager>.instance.updateRedPoint(RedPointConstant.CRAFT_PAGE3_STRENGTH, 1);
			}
			else
			{
				RedPointNode tmp = ManagerTemplate<RedPointManager>.instance.updateRedPoint(RedPointConstant.CRAFT_PAGE3_STRENGTH, 0);
			}
		}
		else
		{
			RedPointNode tmp = ManagerTemplate<RedPointManager>.instance.updateRedPoint(RedPointConstant.CRAFT_PAGE3_STRENGTH, 0);
		}
	}
}
