/*
 * Holds per-category sight refreshes for chests, items with flags, and other players. Each one
 * returns early while the scene is changing.
 */
using UnityEngine;

public class UpdatePlayerSightView : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	//更新视野 - 宝箱相关处理
	void UpdateChestSight(){
		if(MapSceneManager.IsChangingScene) return;

		MapChestManager.instance.UpdateChestSight ();
	}

	//更新视野 - BUFF相关的处理
	void UpdateBuffSight(){
		if(MapSceneManager.IsChangingScene) return;
	}

	//更新视野 - item相关处理
	void UpdateItemSight(){
		if(MapSceneManager.IsChangingScene) return;

		MapItemManager.instance.UpdateItemSight ();
		MapFlagManager.instance.UpdateFlagSight ();
	}

    //更新视野 - 场景其他玩家相关处理
	void UpdatePlayerSight() {
		if(MapSceneManager.IsChangingScene) return;
		MapAvatarManager.instance.UpdatePlayerSight (false);
	}

}
