/*
 * Maps a currency key to its Chinese display label; any unknown key is returned unchanged.
 */
using UnityEngine;

public class ValueManager
{
	public static string GetCurrencyTypeText(string currencyType)
	{
		switch(currencyType)
		{
		case "donate":
			return "帮贡";
		case "bind_coin":
			return "绑定金币";
		case "bind_gold":
			return "绑定元宝";
		case "coin":
			return "金币";
		case "gold":
			return "元宝";
		default:
			return currencyType;
		}
	}
}
