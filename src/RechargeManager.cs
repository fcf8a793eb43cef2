using System.Collections.Generic;
using NetProtocol;
using Config;
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// Recharge tiers and orders. An order (an amount, or a month/year card) goes to the server through
/// the recharge command; the server's order reply goes to the platform SDK for payment. Tiers whose
/// first purchase still pays double come from the player's recharge info.
/// </summary>
public class RechargeManager : ManagerTemplate<RechargeManager>
{
    /// <summary>
    /// Order types (RechargeOrderInfo.recharge_type): 1 an amount of gold, 4 a card.
    /// </summary>
    public const byte RECHARGE_TYPE_GOLD = 1;
    public const byte RECHARGE_TYPE_CARD = 4;

    private RechargeDataTbl _data;
    private List<VipInfo> _doubleList = new List<VipInfo>();

    /// <summary>
    /// The least amount (yuan) of a free-amount recharge: the cheapest tier.
    /// </summary>
    public int minRmb
    {
        get
        {
            int min = 0;
            if (_data != null)
            {
                foreach (RechargeData e in _data.data)
                {
                    if (min == 0 || e.rmb < min)
                    {
                        min = e.rmb;
                    }
                }
            }
            return min;
        }
    }

    protected override void OnInit()
    {
        _data = DataManager.instance.GetData<RechargeDataTbl>(ResConfig.TPL_RECHARGE_DATA);
        ProtocolManager.instance.AddProtocolListener(13082, OnPlayerRechargeResp);
    }

    protected override void OnDispose()
    {
        ProtocolManager.instance.RemoveProtocolListener(13082, OnPlayerRechargeResp);
        _doubleList.Clear();
    }

    private void OnPlayerRechargeResp(params object[] args)
    {
        PlayerRechargeResp resp = args[1] as PlayerRechargeResp;
        _doubleList = new List<VipInfo>(resp.list);
        Facade.Instance.SendNotification(RechargeNotes.UPDATE_PANEL);
    }

    public List<RechargeData> GetRechargeDataList()
    {
        return _data == null ? new List<RechargeData>() : _data.data;
    }

    public RechargeData GetRechargeData(int index)
    {
        return _data == null ? null : _data.data.Find(e => e.index == index);
    }

    /// <summary>
    /// Whether the tier's next purchase still pays the first-purchase gift.
    /// </summary>
    public bool IsDouble(int index)
    {
        return _doubleList.Exists(e => e.index == index && e.is_double == 1);
    }

    /// <summary>
    /// Orders an amount, in hundredths of a yuan (fen).
    /// </summary>
    public void RechargeRmb(int fen)
    {
        RequestRechargeOrderReq req = new RequestRechargeOrderReq();
        req.recharge_type = RECHARGE_TYPE_GOLD;
        req.index = 0;
        req.money = fen;
        Facade.Instance.SendNotification(RechargeCommand.NAME, req, RechargeNotes.RECHARGE_REQ);
    }

    private void BuyCard(int cardIndex)
    {
        CardConfig card = ManagerTemplate<VipManager>.instance.GetVipCardConfig(cardIndex);
        RequestRechargeOrderReq req = new RequestRechargeOrderReq();
        req.recharge_type = RECHARGE_TYPE_CARD;
        req.index = (byte)cardIndex;
        req.money = card == null ? 0 : card.rmb * 100;
        Facade.Instance.SendNotification(RechargeCommand.NAME, req, RechargeNotes.RECHARGE_REQ);
    }

    public void BuyYueka()
    {
        BuyCard(VipManager.RECHARGE_YUEKA_INDEX);
    }

    public void BuyNianKa()
    {
        BuyCard(VipManager.RECHARGE_NIANKA_INDEX);
    }

    /// <summary>
    /// Claims today's reward of a bought card.
    /// </summary>
    public void GetCardAward(int index)
    {
        GetCardRewardReq req = new GetCardRewardReq();
        req.id = index;
        ProtocolManager.instance.SendMessage(CommandCode.GET_CARD_REWARD_REQ, req);
    }
}
