using UnityEngine;

/// <summary>
/// Scene holding the spawn point used for the gift display.
/// </summary>
public class GiftScene : Scene 
{
	public Transform birthPos;
}
