using System;
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    /// <summary>
    /// Serializable crafting recipe row that links outputs, money cost and material cost.
    /// </summary>
    [Serializable]
    public class Composecfg {

    public int id; //配方唯一编号ID
	
    public int career; //职业
	
    public int lv; //摊位等级限制
	
    /// <summary>
    /// A recipe may list several output groups, each with its own weighted goods.
    /// </summary>
    public List<ComposeGoodsPackage> composeGoods; //产出物
	
    public MoneyType costMoney; //花费金钱类型
	
    public List<ComposeGoodsType> costGoods; //需要消耗的材料
	
    public ArrayDescType costGoodsDesc; //消耗物品描述
	
    public int preview; //是否存储查看历史记录
	
    public RecipeType recipetype; //配方分类
	
    public RecipeSubtype recipesubtype; //配方子分类
	
    /// <summary>
    /// Stored as an int like career; its meaning comes from whatever reads the table.
    /// </summary>
    public int sex; //性别

    }
}
