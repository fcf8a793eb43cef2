/*
 * Arena scene type that adds only a start-position transform to Scene.
 */
using UnityEngine;
using PrireLin.Managers;


public class ArenaScene: Scene
{
	public Transform birthPos;		//开场位置
}
