/*
 * Recharge panel that lists the card, normal and Free items and tracks a pending payment with a
 * waiting sprite. _Init subscribes OpenRecharge to PAY_SDK_COMPLETE and adds items in this order:
 * NianKa, YueKa, one normal item per recharge data entry, then Free; _Dispose unsubscribes. A
 * RECHARGE_REQ code starts PlayFun, which shows the sprite and shows a failure tip if the sprite
 * is still up ten seconds later. Any other code hides the sprite, with the tip unless the code is
 * "200". None of the sprite handling runs when the engine reports iphoneios.
 */
using PrireLin;
using PrireLin.Managers;
using UnityEngine;
using System.Collections;

public class RechargeView : Panel
{
    public ClonePrefab vipBarCP;
    private VipBar vipBar
    {
        get
        {
            return vipBarCP.GetObject<VipBar>(false);
        }
    }

    public PoolViewItem items;

    /// <summary>
    /// Waiting indicator whose active state also serves as the pending-payment flag that PlayFun
    /// checks.
    /// </summary>
    public GameObject nWaitSpr;

    public UIButton vipBack;
    public void SetWaiteSpr(bool isShow)
    {
        nWaitSpr.SetActive(isShow);
    }

    IEnumerator PlayFun()
    {
        IOSType iosType = (ZALMERIOBaseEngine.instance as Engine).getIosType();
        if (iosType != IOSType.iphoneios)
        {
            // A new request while the sprite is already shown starts no second timer.
            if (!nWaitSpr.activeSelf)
            {
                nWaitSpr.SetActive(true);
                yield return new WaitForSeconds(10);
                // Passing the sprite's current state means a reply that hid it within the ten
                // seconds suppresses the tip.
                LostCharge(nWaitSpr.activeSelf);

            }
        }
        yield return 0;
    }

    void LostCharge(bool isLost = true)
    {
        IOSType iosType = (ZALMERIOBaseEngine.instance as Engine).getIosType();
        if (iosType != IOSType.iphoneios)
        {
            if (isLost)
            {
                TipsManager.ShowOTTip("跳转页面失败");
            }
            nWaitSpr.SetActive(false);
        }
    }
    private void OpenRecharge(params object[] args)
    {

        // args[0] is the code. A non-string gives null, which is not "200" and so counts as a
        // failure.
        string code = args[0] as string;
        if (code == RechargeNotes.RECHARGE_REQ)
        {
            StartCoroutine(PlayFun());
            return;
        }
        LostCharge(code != "200");
    }

    protected override void _Dispose()
    {
        EventManager.instance.RemoveEventListener(EventManager.instance, SDKManager.PAY_SDK_COMPLETE, OpenRecharge);
    }

    protected override void _Init()
    {
        ManagerTemplate<VipManager>.instance.isNeedComeBack = false;
        EventManager.instance.AddEventListener(EventManager.instance, SDKManager.PAY_SDK_COMPLETE, OpenRecharge);
        // Hides any leftover waiting sprite without showing a tip.
        LostCharge(false);
        Pool.GetComponent<UIEventListener>(vipBack).onClick = OnVipBack;
        //初始化vip
        vipBar.Init();
        items.Init();
        RechargeItem rechargeItem = items.Add<RechargeItem>();
        rechargeItem.Init(-1, RechargeItem.NianKa);
        rechargeItem = items.Add<RechargeItem>();
        rechargeItem.Init(-1, RechargeItem.YueKa);
        ManagerTemplate<RechargeManager>.instance.GetRechargeDataList().ForEach(e =>
        {
            rechargeItem = items.Add<RechargeItem>();
            rechargeItem.Init(e.index);
        });
        rechargeItem = items.Add<RechargeItem>();
        rechargeItem.Init(-1, RechargeItem.Free);
        items.Reposition(false);
        Config.CardConfig yueKa = ManagerTemplate<VipManager>.instance.GetVipCardConfig(1);
        Config.CardConfig nianKa = ManagerTemplate<VipManager>.instance.GetVipCardConfig(2);
    }

    /// <summary>
    /// Opens the activity panel page with RechargePanel as the close target, as the card items in
    /// RechargeItem do, but passes 0 where those pass 37.
    /// </summary>
    private void OnShowVipNianKaInfo(GameObject go)
    {
        CloseParam closeParam = new CloseParam();
        closeParam.name = "UI/Prefab/Recharge/RechargePanel";
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/LastActivity/LastActivityComPanel", true, "UI/Prefab/Activity/Page/InvestPanel", 0, closeParam, 100);
    }

    private void OnShowVipYueKaInfo(GameObject go)
    {
        CloseParam closeParam = new CloseParam();
        closeParam.name = "UI/Prefab/Recharge/RechargePanel";
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/LastActivity/LastActivityComPanel", true, "UI/Prefab/Activity/Page/InvestPanel", 0, closeParam, 100);
    }

    // <summary>
    // 购买vip年卡
    // </summary>
    // <param name="go"></param>
    private void OnBuyVipNianKa(GameObject go)
    {
        ManagerTemplate<RechargeManager>.instance.BuyNianKa();
    }

    // <summary>
    // 购买vip月卡
    // </summary>
    // <param name="go"></param>
    private void OnBuyVipYueka(GameObject go)
    {
        ManagerTemplate<RechargeManager>.instance.BuyYueka();
    }

    private void OnVipBack(GameObject go)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification("vip_show_panels");
    }

    private void OnClose(GameObject go)
    {
        // Sends SHOW_PANEL without a body; because the panel is shown, RechargeMediator closes it.
        PureMVC.Patterns.Facade.Instance.SendNotification(RechargeNotes.SHOW_PANEL);
    }

    public void UpdatePanel()
    {
        // vipBar is fetched from vipBarCP on each access, and the Unity boolean test skips it when
        // it is absent.
        if (vipBar)
        {
            vipBar.UpdateInfo();
        }

        items.ForEach<RechargeItem>(e =>
        {
            e.UpdateItem();
        });
    }
}
