/*
 * Serializable row per VIP level holding daily reset limits, challenges per reset, and base and
 * increasing gold costs.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class Clashcountcfg {

    public int vip; //vip等级
	
    public int maxCount; //乱军每日最大重置次数
	
    public int everyCount; //每次能挑战次数
	
    public int gold; //花费元宝
	
    public int addGold; //递增元宝

    }
}
