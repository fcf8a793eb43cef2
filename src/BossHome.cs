/*
 * Shows the player's gold and bound gold when the scene starts. Clicking the boss button asks the
 * dungeons command to enter the boss home, using a transfer request for chapter 1.
 */
using UnityEngine;

public class BossHome : MonoBehaviour {
    public UILabel bindingGold;
    public UILabel gold;
    public UILabel challengeToken;

    public UIButton bossButton;

	// Use this for initialization
	void Start () {
        this.gold.text = PlayerManager.me.gold.ToString();
        this.bindingGold.text = PlayerManager.me.bind_gold.ToString();

        Pool.GetComponent<UIEventListener>(bossButton).onClick = EnterScene;
    }

    private void EnterScene(GameObject go)
    {
        NetProtocol.DungeonMainLineTransferBossReq req = new NetProtocol.DungeonMainLineTransferBossReq();
        req.chapter = 1;
        PureMVC.Patterns.Facade.Instance.SendNotification(DungeonsCommand.NAME, req, "DUNGEONS_BOSSHOME_ENTER");
    }

}
