using UnityEngine;

public class NewbieGuideScene : Scene {
	public Transform birthPos;
}
