/*
 * Scene subclass that exposes a birth position transform.
 */
using UnityEngine;
using ZALMERIO.GameLogic;

public class CraftScene : Scene {

	public Transform birthPos;
}
