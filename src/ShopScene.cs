/*
 * Scene subtype that only adds a public birthPos transform.
 */
using UnityEngine;
using PrireLin.Managers;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PrireLin.Res.Model;

public class ShopScene : Scene
{
	
   	public Transform birthPos;

}
