/*
 * Hosts the wheel panel. Enabling it requests wheel info and listens for update messages, and each
 * update fills the cost, score and date-range labels, then passes the same response to the wheel
 * view and the winners list. A refresh click checks the player's gold or bound gold against the
 * refresh cost and opens a confirm dialog if there is enough; confirming plays the refresh effect
 * and sends the refresh request. Otherwise a tip is shown and the charge panel opens.
 */
using UnityEngine;
using PrireLin.Managers;
using NetProtocol;
public class NewBigWheelPanel : UIViewBase
{
    public UIButton nCloseBt;
    public UIButton nRefreshBt;
    public UIButton nConfrimBt;

    public NewBigWheelCricleView nWheelPage;
    public NewBigWheelInfomation nWheelInfo;

    public UISprite nCostSp;
    public UISprite nRefreshSp;

    public UILabel nCostMoney;
    public UILabel nCostRefresh;
    public UILabel nCurrentMetial;
    public UILabel nCurrentScore;
    public UILabel nTimeLabel;

    public UIScrollView nScrollView;
    private NetProtocol.GetWheelInfoResp _resp;
    private bool isFirst = true;
    NetProtocol.GetWheelInfoResp test_resp = new NetProtocol.GetWheelInfoResp();

    public GameObject nConfrimDialog;
    void Start()
    {
        Pool.GetComponent<UIEventListener>(nCloseBt).onClick = ClosePanel;
        Pool.GetComponent<UIEventListener>(nRefreshBt).onClick = RefreshWheelGoods;
        Pool.GetComponent<UIEventListener>(nConfrimBt).onClick = ConfirmRefresh;
    }

    void OnEnable()
    {
        ManagerTemplate<RewardManager>.instance.GetWheelPanelInfoReq();
        ProtocolManager.instance.AddProtocolListener((int)SERVER_SEND_NAKED_MSGID.NAKED_PACKAGE_WHEEL_UPDATE_INFO, UpdateWheelInfo);
    }
    void OnDisable()
    {
        ProtocolManager.instance.RemoveProtocolListener((int)SERVER_SEND_NAKED_MSGID.NAKED_PACKAGE_WHEEL_UPDATE_INFO, UpdateWheelInfo);
    }

    private void UpdateWheelInfo(params object[] args)
    {
        // The payload is read from the second argument; a payload of another type sets _resp to
        // null, which makes later refresh clicks return early.
        _resp = args[1] as NetProtocol.GetWheelInfoResp;
        if (_resp != null)
        {
            SetPanelInfo(_resp);
            nWheelPage.SetInfo(_resp);
            nWheelInfo.SetInfo(_resp.player_wheel_info);
            nScrollView.ResetPosition();
        }
    }

    private void ClosePanel(GameObject go)
    {

    }

    private void RefreshWheelGoods(GameObject go)
    {
        // Nothing happens until the first wheel info has arrived.
        if (_resp == null) return;


        // Only the bind_gold and gold cost types are checked; any other type, or too little of the
        // listed currency, falls through to the tip and the charge panel.
        if (_resp.refresh_current_cost_type == "bind_gold")
        {
            if (PlayerManager.me.bind_gold >= _resp.refresh_current_cost_value)
            {

                nConfrimDialog.SetActive(true);
                return;
            }
        }
        else if (_resp.refresh_current_cost_type == "gold")
        {
            if (PlayerManager.me.gold >= _resp.refresh_current_cost_value)
            {

                nConfrimDialog.SetActive(true);
                return;
            }
        }

        TipsManager.ShowTip(232);

        // The charge panel is opened with this prefab path and funEx 4.
        CloseParam mparam = new CloseParam();
        mparam.name = "UI/Prefab/ExcitingAct/OpenServiceComPanel";
        mparam.funEx = "4";
        JumpChargePanel.Show(mparam);

        return;

    }
    private void ConfirmRefresh(GameObject go)
    {
        nWheelPage.RefreshEffectBoom();
        NetProtocol.RefreshWheelReq req = new NetProtocol.RefreshWheelReq();
        // The refresh effect plays before the server answers, and the request carries the cost
        // type string from the last info.
        req.cost_type = _resp.refresh_current_cost_type;
        ManagerTemplate<RewardManager>.instance.RefreshWheelGoods(req);
        nConfrimDialog.SetActive(false);
    }

    private void SetPanelInfo(NetProtocol.GetWheelInfoResp info)
    {
        nCurrentScore.text = info.integral.ToString();
        nCurrentMetial.text = ManagerTemplate<ItemManager>.instance.SpecifyItemCount(209001).ToString();
        string sT = ManagerTemplate<TimeManager>.instance.GetDateMD(info.start_time);
        string eT = ManagerTemplate<TimeManager>.instance.GetDateMD(info.end_time);
        nTimeLabel.text = sT + " ~ " + eT;
        // Currency type 1 shows the SY_TB_03 sprite and type 2 shows SY_TB_02; any other type
        // keeps the previous sprite.
        if (info.currenct_type == 1)
        {
            nCostSp.spriteName = "SY_TB_03";
        }
        else if(info.currenct_type==2)
        {
            nCostSp.spriteName = "SY_TB_02";
        }
        nCostSp.MakePixelPerfect();
        nCostMoney.text = info.currenct_cost.ToString();
        nRefreshSp.spriteName = ManagerTemplate<ItemManager>.instance.CalMoneySpName(info.refresh_current_cost_type);
        nCostRefresh.text = "X" + info.refresh_current_cost_value.ToString();

    }
}
