/*
 * Serializable mount requirement made of a mount ID, a star level and a point value.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class ConditionType {

    public int mountId; //坐骑Id
	
    public int star; //星级
	
    public int point; //资质

    }
}
