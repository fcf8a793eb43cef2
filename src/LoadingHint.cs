/*
 * Gives a hint string: GetRandomText returns the hint from TipsManager when that is not empty,
 * otherwise a random entry from a fixed list. The static constructor builds the list once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LoadingHint
{
    /// <summary>
    /// The static constructor fills this before GetRandomText can first use the class, so the list
    /// always holds its entries when read.
    /// </summary>
    private static List<string> dataList;
    public static string GetRandomText()
    {
		string s = TipsManager.GetRandomLoadingHint ();
		// Only an exactly empty string falls back to the list; a null from TipsManager is returned
		// unchanged.
		if (s == string.Empty) {
				// Integer Range excludes its upper bound, so the index always lies between 0 and
				// Count - 1.
				int index = UnityEngine.Random.Range (0, dataList.Count);
				return dataList [index];
		} else {
			return s;
		}
    }
    static LoadingHint()
    {
        List<string> hintsdata = new List<string>();
        hintsdata.Add("有问题不会玩？激活码怎么用？去问问【小秘书】");
        hintsdata.Add("组队升级，又快又好");
        hintsdata.Add("交个朋友，你许愿，我祝福");
        hintsdata.Add("排行榜的荣耀，只属于冠军");
        hintsdata.Add("成长计划，包括升级有礼、全星通关、强化达人…你敢玩我们就敢送");
        hintsdata.Add("月卡年卡，10倍返利，天天拿元宝");
        hintsdata.Add("神秘商店，随机出宝，刷新一下有惊喜");
        hintsdata.Add("等级限购、每日特惠，最实惠的东西在这里");
        hintsdata.Add("保持登录就送特戒、极品装备、祝福油，圆你当年的特戒梦");
        hintsdata.Add("每日任务、日常活动，每天都有新感觉");
        hintsdata.Add("禁地、奇遇、Boss之家、怪物攻城，杀Boss夺宝其乐无穷。");
        hintsdata.Add("占据经验副本，下线也能修炼（通过主线升星开启）");
        hintsdata.Add("被pk了？快反击回去！顺便叫上帮会兄弟一起报仇！");
        hintsdata.Add("不知道物品有什么用？点点看用途与产出地");
        hintsdata.Add("攻占沙城，至尊称号，皇龙霸刃等你来拿");
        hintsdata.Add("天降宝箱快去找，意外的惊喜在箱子里");
        hintsdata.Add("战士高攻高爆，一刀带走不是梦");
        hintsdata.Add("法师持续爆发高，呼风唤雨，掌冰控火");
        hintsdata.Add("道士施毒控兽加buff，队长的不二人选");
        hintsdata.Add("战力是评价人物各项属性的综合数值");
        hintsdata.Add("大回馈、节日活动、元宝活动，各项高额返利不要错过");
        hintsdata.Add("幸运大转盘，转出好人品");
        hintsdata.Add("豪华盛宴，赠送体力");
        hintsdata.Add("幸运玩家，杀鸡也能拿宝箱");
        hintsdata.Add("神兵天器，六大神戒，神秘又强力");
        hintsdata.Add("各种后续精彩关卡正在开发中，敬请期待");
        hintsdata.Add("VIP尊贵特权，礼包多多，不容错过，最高可得5级麻痹戒指！");
        hintsdata.Add("经验找回、资源找回，再也不用担心有奖励没领");
        hintsdata.Add("橙装取消升阶途径，全部由boss产出，杀怪夺宝更刺激");
        hintsdata.Add("神兵来袭！宝刀屠龙等着你");
        hintsdata.Add("据说神秘铁匠赶制出了一些珍贵的套装装备");
        hintsdata.Add("极品属性可传承、可洗练，属性范围与阶级等级相关");
        dataList = hintsdata;
    }

}
