using UnityEngine;

/// <summary>
/// 二级场景，具体每张地图
/// </summary>
public class TownScene : Scene
{
	//地图出生点
	public Transform birthPos;
	//地图中视角相机
	public Camera mapCam;
}
