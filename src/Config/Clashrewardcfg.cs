/*
 * Serializable reward row that links a rank range, bounded by a head and an end, to lists of item,
 * currency and title rewards and to a description.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Config{
    [Serializable]
    public class Clashrewardcfg {

    public int id; //奖励ID
	
    public int rankHead; //排名区
	
    public int rankEnd; //排名区尾
	
    public List<RewardGoodsType> rewardGoods; //物品奖励
	
    public List<CurrencyType> rewardCurrencyMoney; //货币奖励
	
    public List<RewardTitleType> rewardTitle; //称号奖励
	
    public string rewardDes; //奖励描述

    }
}
