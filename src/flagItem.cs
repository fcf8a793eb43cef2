/*
 * Map flag object that implements IMapDepth through its body sprite. Depth and getTransform use
 * the body, while parentObj returns the root. UpdateInfo looks up the NPC template for the flag's
 * config id, sets the body's sprite animation from it and sets the name label.
 */
using System;
using L2_UI;
using NetProtocol;
using PrireLin.Managers;
using PrireLin.Config;

public class FlagItem : UnityEngine.MonoBehaviour, IMapDepth
{
	public UILabel txtName;
	public UILabel txtOwner;
	public tk2dSprite body;

	void Start()
	{
	}

	private FlagInfo flagData;

	//-------------深度--------------------------
	public DepthData setDepth(DepthData data)
	{
		// Only the body's z changes; the root object and the labels keep their own depth.
		body.gameObject.transform.position = new UnityEngine.Vector3(
			body.gameObject .transform.position.x, body.gameObject .transform.position.y, data.AddPosz ());
		return data;
	}

	public UnityEngine.Transform getTransform()
	{
		return body.gameObject.transform;
	}

    public UnityEngine.GameObject parentObj()
    {
        return this.gameObject;
    }

	//初始化
	public void UpdateInfo(FlagInfo mapitem)
	{
		Config.NpcTemplate npcData = ManagerTemplate<NpcManager>.instance.getNpcData(mapitem.flag_cfg_id);

		//设置动画 
		UnityEngine.Object obj = Pool.GetPrefab("Animation/bignpc/s_"+npcData.npcRes+"_animation");
		tk2dSpriteAnimator sp = body.gameObject.GetComponent<tk2dSpriteAnimator>();
		// If no animation prefab is found under that name, the animator keeps its current library
		// and is not restarted, but the name is still set.
		if (obj!=null)
		{
			sp.Library = (obj as UnityEngine.GameObject)
                .GetComponent<tk2dSpriteAnimation>();
			sp.Play();
		}

		txtName.text = npcData.npcName;
	}
		
}
