/*
 * Scene subclass whose only addition is the Transform field birthPos.
 */
using UnityEngine;

public class AuctionScene : Scene {
	public Transform birthPos;
}
