/*
 * Scene subclass exposing a birthPos Transform assigned in the inspector.
 */
using UnityEngine;

public class MythScene : Scene {
	public Transform birthPos;

}
