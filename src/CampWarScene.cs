/*
 * Scene subclass whose only member is a public Transform field, birthPos.
 */
using UnityEngine;
using NetProtocol;
using Config;
using PrireLin.Managers;
using PrireLin.Entitys;

public class CampWarScene : Scene
{
	public Transform birthPos;
}
