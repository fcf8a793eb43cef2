/*
 * Scene subclass that adds only a public birthPos transform.
 */
using UnityEngine;

//测试人物信息
public class CheckPlayerScene : Scene 
{
	public Transform birthPos;
}
