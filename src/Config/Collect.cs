/*
 * Serializable record of a collectible's ID, name, collection time and resource ID.
 */
using System;
using UnityEngine;

namespace Config{
    [Serializable]
    public class Collect {

    public int id; //采集物id
	
    public string name; //采集物名称
	
    public int time; //采集时间
	
    public string resource; //资源ID

    }
}
