/*
 * Counts calls per function name in a static dictionary. After a name passes 1,000,000 calls,
 * every further call reports an error and returns true.
 */
using System.Collections.Generic;
using UnityEngine;

//	逻辑循环检查工具
public class LoopChecker {
	static Dictionary<string, long> loopDict = new Dictionary<string, long>();
	public static bool CheckBreaker(string funcName)
	{	
		if(loopDict.ContainsKey (funcName)){
			loopDict[funcName] ++;
			if(loopDict[funcName] > 1000000){
				HttpUtil.ReportError("LoopChecker   CheckBreaker:   " + funcName);
				return true;
			}
		}
		else{
			loopDict.Add(funcName, 1);
		}
		return false;
	}
}
