using UnityEngine;
public class PartyScene : Scene
{

    /// <summary>
    /// 出生点
    /// </summary>
	public Transform birthPos;


}
