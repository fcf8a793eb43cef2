/*
 * Panel that shows a new best arena rank: previous best, current best, reward and places gained.
 * Both buttons close it.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;

public class HistoryTopView : Panel
{
	public UILabel TxtTopRank;
	public UILabel TxtCurRank;
	public UILabel TxtAwardCount;
    public UILabel RankUpCount;
	public UIButton BtnComfirm;
    public UIButton btnClose;
	// Use this for initialization
	void Start ()
	{
        Pool.GetComponent<UIEventListener>(BtnComfirm).onClick = OnClickConfirm;
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickConfirm;
	}
	

    private void OnClickConfirm(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Arena/HistoryTopPanel");
    }

    public void SetData(ClashMaxRankRewardResp data)
    {
        TxtTopRank.text = data.last_max_rank.ToString();
        TxtCurRank.text = data.this_max_rank.ToString();
        TxtAwardCount.text = data.reward.ToString();
        // Gain is the previous best minus the current best: 120 then 85 shows 35, and a larger
        // current value would show a negative number.
        RankUpCount.text = (data.last_max_rank - data.this_max_rank).ToString();
    }
}
