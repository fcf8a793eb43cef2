/*
 * Plain containers for the compose menu: CraftManager groups compose rows into Recipe by type and
 * SubRecipe by sub-type, and pairs each cost item with its description list for recipes and
 * evolutions.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Managers;
using Config;
using NetProtocol;

public class Recipe
{
	public string type;
	public string typedes;
	public List<SubRecipe> subrecipelist = new List<SubRecipe>();
}

public class SubRecipe
{
	public string subtype;
	public string subtypedes;
	public List<Composecfg> composecfglist = new List<Composecfg>();
}

public class RecipeMeterial
{
	public List<DescType> MeterialDes;
	public ComposeGoodsType MeterialItem;
}

public class EvolutionMeterial
{
    public List<DescType> MeterialDes;
    public GradualeGoodsType MeterialItem;
}
