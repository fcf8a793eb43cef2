/*
 * Fills one activity ranking row with number, name and value, and on its button's click requests
 * another player's info.
 */
using UnityEngine;

public class ActivityRankItem : MonoBehaviour
{
    public UILabel no;
    public UILabel nName;
    public UILabel value;
    public UIButton lookBtn;

    private long playerId = 0;
    private bool isPlayer = false;

    // Use this for initialization
    void Start()
    {
        Pool.GetComponent<UIEventListener>(lookBtn).onClick = CheckPlayer;
    }

    public void setInfo(ActivityRankInfo rankInfo, bool isPlayer, long playerId)
    {
        no.text = rankInfo.No.ToString();
        nName.text = rankInfo.Name;
        value.text = rankInfo.Value.ToString();

        this.isPlayer = isPlayer;
        this.playerId = playerId;
    }

    private void CheckPlayer(GameObject go)
    {
        // Clicks do nothing for non-player rows, an id of 0, or the local player's own row; only
        // other players trigger a request.
        if (isPlayer && playerId != 0)
        {
            if (PlayerManager.me.id == playerId)
            {
                return;
            }

            PlayerManager.instance.ReqOtherPlayerInfo(playerId);
        }
    }
}
