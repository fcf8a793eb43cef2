/*
 * Serializable condition made of an integer type and its integer parameter.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class Condition {

    public int conditionType; //条件类型
	
    public int conditionParam; //条件参数

    }
}
