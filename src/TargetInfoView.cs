/*
 * Shows the selected fight target's name, level, HP and MP each frame, and lets the player open
 * another player's details from its icon. The icon refresh runs only when the selected object
 * changes.
 */
using UnityEngine;

public class TargetInfoView : MonoBehaviour {

    public UISprite iconTargetHead;
    public UILabel txtTargetName;
    public UILabel txtTargetLV;
    public UISlider barTargetHP;
    public UILabel txtTargetHP;
    public UISlider barTargetMP;
    public UILabel txtTargetMP;
    public UIButton btnOtherPlayerICON;


    /// <summary>
    /// This is the last target whose icon was refreshed. It is not cleared when nothing is
    /// selected, so reselecting the same object skips the icon refresh.
    /// </summary>
    GameObject myTarget = null;

    public UISprite targeticon;

    void Start() 
    {
        iconTargetHead.gameObject.SetActive (false);
		targeticon.gameObject.SetActive (false);

        Pool.GetComponent<UIEventListener>(btnOtherPlayerICON).onClick = OnClickbtnOtherPlayerICON;
    }

    void OnClickbtnOtherPlayerICON(GameObject go)
    {
        GameObject target = ManagerTemplate<FightManager>.instance.selectedTarget;
        PlayerVO vo = target.GetComponent<PlayerVO>();
        // Only targets of player type trigger an info request; monsters and pets are ignored.
        if (vo.type == PlayerData.PlayerType.Player)
        {
            ManagerTemplate<PlayerManager>.instance.ReqOtherPlayerInfo(vo.playerID);
        }
    }

    void Update()
    {
        //显示目标PlayerVO
        GameObject target = ManagerTemplate<FightManager>.instance.selectedTarget;
        // With no target selected the frame writes nothing, so the last values stay on screen.
        if (target != null)
        {
            PlayerVO vo = target.GetComponent<PlayerVO>();
            if (myTarget != target)
            {
                myTarget = target;
                if (vo.type != PlayerData.PlayerType.Player)
                {
                    // Non-player targets get their head sprite name cleared before the
                    // type-specific update.
                    iconTargetHead.spriteName = string.Empty;
                    UpdateTargetICON(vo);
                }
                else
                    UpdateTargetICON(vo);
            }

            txtTargetName.text = vo.nickName;
            txtTargetLV.text = vo.level.ToString();
            // Casting to float avoids integer division: 250 of 1000 HP gives 0.25.
            barTargetHP.value = vo.curHP / (float)vo.maxHP;
            txtTargetHP.text = vo.curHP.ToString();
            barTargetMP.value = 1;
        }
    }

    //更新目标HEAD ICON
    public void UpdateTargetICON(PlayerVO data)
    {
        switch (data.type)
        {
            case PlayerData.PlayerType.Player:
                UpdatePlayerIcon(data);
                break;
            case PlayerData.PlayerType.Monster:
                UpdateMonsterIcon(data);
                break;
            case PlayerData.PlayerType.Pet:
                UpdatePetIcon(data);
                break;
        }
    }
    private void UpdatePetIcon(PlayerVO data)
    {
    }
    private void UpdateMonsterIcon(PlayerVO data)
    {
    }
    private void UpdatePlayerIcon(PlayerVO data)
    {
    }
}
