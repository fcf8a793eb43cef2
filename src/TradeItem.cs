/*
 * Pairs an inventory item with a quantity to trade, defaulting to one.
 */
using UnityEngine;

public class TradeItem
{
	public InvGameItem titem;
	public int tnum = 1;
	public TradeItem(InvGameItem item,int num = 1)
	{
		titem = item;
		tnum = num;
	}
}
