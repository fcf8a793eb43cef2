/*
 * Fills one purchase-log row using NGUI markup. The player and item names become underlined,
 * colored url links carrying the player id or goods id. The table is then re-laid out to fit the
 * new text sizes.
 */
using UnityEngine;

public class MythLogItem : MonoBehaviour {
	public UILabel playerName;
	public UILabel itemName;
	public UILabel price;

	public UITable table;


	public void SetData(NetProtocol.LuckyInfo luckyInfo)
	{
		playerName.text = "[url=player_" + luckyInfo.whoseid + "][u][fff600]" + luckyInfo.whosename + "[-][/u][/url]";
		itemName.text = "[url=itemcfg_" + luckyInfo.goodsid + "][u][" + ManagerTemplate<ItemManager>.instance.GetColorCode(ManagerTemplate<ItemManager>.instance.GetGoodsCfg(luckyInfo.goodsid)) +"]"+ luckyInfo.goodsname + "[-][/u][/url]";
		price.text = "以" + luckyInfo.currency_value +  CurrencyUtil.GetCurrencyText (luckyInfo.currency_type) + "购得";

		table.Reposition ();
	}
}
