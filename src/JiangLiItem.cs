/*
 * Fills one reward row with the stage number and the item name with its count, wrapped in NGUI
 * color markup.
 */
using System;
using UnityEngine;

using Config;
using Obj = UnityEngine.Object;

//禁地奖励item
public class JiangLiItem : MonoBehaviour{
	
	public UILabel nGuanLab;//第几关
	public UILabel nItemName;//物品名字
	
	public void setInfo(int Guang, string itemName, int ItemNum)
	{
        nGuanLab.text = "[b18202]" + Guang + "[-]关必然获得";
        nItemName.text = itemName + "[b18202]*" + ItemNum + "[-]";
	}
}
