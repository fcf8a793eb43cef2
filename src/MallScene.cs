/*
 * Scene subclass for the mall that exposes a birthPos transform.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using JsonFx.Json;
using Module.Log;
using NetProtocol;

public class MallScene : Scene {
	public Transform birthPos;
}
