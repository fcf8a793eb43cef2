/*
 * Serializable record holding an integer type, a quantity and a bind flag.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class ClashChallengeTypeNumIsBind {

    public int type; //类型
	
    public int num; //数量
	
    public int isBind; //是否绑定

    }
}
