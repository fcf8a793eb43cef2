using System;
using UnityEngine;

namespace Config{
    /// <summary>
    /// Serializable spawn point; collectId refers to the id of a Collect row.
    /// </summary>
    [Serializable]
    public class CollectRefreshCfg {

    public int id; //采集点ID
	
    public int collectId; //采集物ID
	
    public int sceneId; //场景ID
	
    public MinMax amount; //生成数量
	
    /// <summary>
    /// The flag fields below are ints, not bools, so they hold whatever integer the table gives.
    /// </summary>
    public int isDel; //是否删除无效采集物
	
    public int isMulti; //是否同时刷新一批
	
    public int isRespawn; //是否找位置重生
	
    public int respawnTime; //重生时间
	
    public XY position; //刷新位置

    }
}
