using UnityEngine;

/// <summary>
/// Holds a position tag and an info object. PackInfo has an empty body.
/// </summary>
public class MapInfo {
	//收集门口，交通门口，地点介绍
	public MapConfig.PositionTag type;
	public GameObject info;
	// Use this for initialization
	public MapInfo () {
	}

	public void PackInfo(){}
}
