/*
 * Drives the set-suit part of the check-player panel. Both the open and close buttons toggle the
 * property box. UpdateSuitInfo fills the box with ItemManager's suit text and suit color for a
 * career and an equipment list.
 */
using UnityEngine;
using NetProtocol;
using System.Collections.Generic;

public class CheckPlayerInfo : MonoBehaviour 
{
	public UIButton btnStrSuit;
	public UIButton btnCloseStrSuitTips;
	public GameObject StrSuitProperty;
	public UILabel txtSuitPorperty;
	public GameObject SuitTitle;
	public UISprite StrSuitPropertyBG;
	public UISprite spStrSuitColor;
	
	void Start()
	{	
		Pool.GetComponent<UIEventListener>(btnStrSuit).onClick = OnClickbtnStrSuit;
		Pool.GetComponent<UIEventListener>(btnCloseStrSuitTips).onClick = OnClickbtnStrSuit;
	}
	
	private void OnClickbtnStrSuit(GameObject go)
	{
		StrSuitProperty.SetActive( !StrSuitProperty.activeInHierarchy );
	}
	
	public void UpdateSuitInfo(PlayerAllInfo info, List<InvGameItem> itemlist)
	{
		txtSuitPorperty.text = ManagerTemplate<ItemManager>.instance.CalStrSuitProperty( info.career, itemlist);
		// The background height follows the printed text: 100 gives 140. The title is then placed
		// at half that height minus 35, which is 35 in that example, keeping it near the top edge.
		StrSuitPropertyBG.height = Mathf.RoundToInt(txtSuitPorperty.printedSize.y) + 40;
		SuitTitle.transform.localPosition = new Vector3(SuitTitle.transform.localPosition.x,  StrSuitPropertyBG.height / 2 - 35, 0);
		spStrSuitColor.spriteName = ManagerTemplate<ItemManager>.instance.CalStrSuitColor(itemlist);
	}
}
