/*
 * Holds the player's fashion state as public fields: power, attribute changes, property names, the
 * dressed clothes, weapon, head and shoes ids, and a show flag. Its init and dispose hooks do
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using Config;
using NetProtocol;
using PrireLin;

/// <summary>
/// 时装管理器
/// </summary>
public class FashionManager : ManagerTemplate<FashionManager>
{
	public int power ;
	
	public List<PlayerChangeInt64> attrs = new List<PlayerChangeInt64>();
	public List<string> totalPropertyNames = new List<string>();
	public int dressedClothesId = 0;
	public int dressedWeaponId =0 ;
	public int dressedHeadId =0 ;
	public int dressedShoesId =0 ;
	public bool isShow = true;
	protected override void OnInit()
	{

	}
	protected override void OnDispose()
	{

	}
}
