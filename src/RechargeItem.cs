/*
 * One entry in the recharge list, set up by Init with a list index and one of four kinds. The
 * YueKa and NianKa card kinds read VIP card configs 1 and 2. Normal items read the RechargeData
 * for their index, and the Free kind shows a fixed offer of 1 for 10. Clicking a card opens the
 * activity panel, the Free kind sends SHOW_FREE_RECHARGE_DIALOG, and a normal item asks
 * RechargeManager to recharge its price times 100. UpdateItem reruns the same label setup.
 */
using PrireLin;
using PrireLin.Managers;
using UnityEngine;
using System.Collections;

public class RechargeItem : MonoBehaviour
{
    /// <summary>
    /// Kind codes stored in _type; Init defaults to NORMAL.
    /// </summary>
    public const int NORMAL = 1;
    public const int NianKa = 2;
    public const int YueKa = 3;
    public const int Free = 4;

    /// <summary>
    /// Public, so it can also be set on the prefab; Init overwrites it.
    /// </summary>
    public int _type;

    public UILabel TitleLab;
    public UILabel GiftDescLab;
    public UILabel PriceLab;
    public UILabel FreeLab;
    public UISprite Icon;
    public UISprite nGoldSp;

    /// <summary>
    /// Index into RechargeManager's recharge data. Card and Free items are given -1 and never reach
    /// a lookup with it.
    /// </summary>
    private int _index = 0;
    /// <summary>
    /// Set on click and cleared after ten seconds, or whenever the object is enabled again.
    /// </summary>
    private bool isGray = false;

    void Start()
    {
        Pool.GetComponent<UIEventListener>(gameObject).onClick = OnBuyRecharge;
        // Adds press scaling only when the object has no UIButtonScale, shrinking it to 95% while
        // pressed.
        if (gameObject.GetComponent<UIButtonScale>() == null)
        {
            var bs = gameObject.AddComponent<UIButtonScale>();
            bs.hover = Vector3.one;
            bs.pressed = new Vector3(0.95f, 0.95f, 0.95f);
        }
    }
    void OnEnable()
    {
        isGray = false;
    }

    IEnumerator playFun()
    {
        if (isGray)
        {
            yield return new WaitForSeconds(10);
            isGray = false;
        }
    }

    private void OnBuyRecharge(GameObject go)
    {
        isGray = true;
        StartCoroutine(playFun());
        // Free, NianKa and YueKa return early; every other type falls through to the recharge
        // request at the end.
        if (_type == RechargeItem.Free)
        {
            PureMVC.Patterns.Facade.Instance.SendNotification(RechargeNotes.SHOW_FREE_RECHARGE_DIALOG);
            return;
        }

        // NianKa and YueKa open the same activity panel page with identical arguments, naming
        // RechargePanel in the CloseParam.
        if (_type == RechargeItem.NianKa)
        {
            CloseParam closeParam1 = new CloseParam();
            closeParam1.name = "UI/Prefab/Recharge/RechargePanel";
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/LastActivity/LastActivityComPanel", true, "UI/Prefab/Activity/Page/InvestPanel", 37, closeParam1, 100);
            return;
        }
        if (_type == RechargeItem.YueKa)
        {
            CloseParam closeParam = new CloseParam();
            closeParam.name = "UI/Prefab/Recharge/RechargePanel";
            ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/LastActivity/LastActivityComPanel", true, "UI/Prefab/Activity/Page/InvestPanel", 37, closeParam, 100);
            return;
        }
        // Example: a data.rmb of 30 sends 3000.
        Config.RechargeData data = ManagerTemplate<RechargeManager>.instance.GetRechargeData(_index);
        ManagerTemplate<RechargeManager>.instance.RechargeRmb(data.rmb * 100);
    }

    public void Init(int index, int type = NORMAL)
    {
        _index = index;
        _type = type;
        InitItem();
        // When the engine reports iphoneios, a Free item is deactivated after its labels are set.
        Engine engine = (ZALMERIOBaseEngine.instance as Engine);
        if (engine.iosType == IOSType.iphoneios && _type == Free)
        {
            gameObject.SetActive(false);
        }
    }

    private void InitItem()
    {
        // The gold sprite is shown only for the two card kinds.
        nGoldSp.gameObject.SetActive(_type == YueKa || _type == NianKa);
        // The first switch fills card labels from VIP card configs 1 and 2. The second switch
        // handles Free and NORMAL, so a card kind is complete after the first.
        switch (_type)
        {
            case YueKa:
                Config.CardConfig data = ManagerTemplate<VipManager>.instance.GetVipCardConfig(1);
                PriceLab.text = OTManager.Get("recharge_item_rmb", data.rmb.ToString());
                TitleLab.text = data.name;
                Icon.spriteName = "6101019";
                GiftDescLab.gameObject.SetActive(true);
                // For card kinds the gift line is shown but emptied, then restyled and moved.
                GiftDescLab.text = string.Empty;
                GiftDescLab.fontSize = 34;
                GiftDescLab.transform.localPosition = new Vector2(-180, -57);
                GiftDescLab.effectColor = new Color(0, 0.56f, 1f);
                break;
            case NianKa:
                Config.CardConfig data1 = ManagerTemplate<VipManager>.instance.GetVipCardConfig(2);
                PriceLab.text = OTManager.Get("recharge_item_rmb", data1.rmb.ToString());
                TitleLab.text = data1.name;
                TitleLab.fontSize = 34;
                Icon.spriteName = "6101020";
                GiftDescLab.gameObject.SetActive(true);
                GiftDescLab.text = string.Empty;
                GiftDescLab.fontSize = 34;
                GiftDescLab.transform.localPosition = new Vector2(-180, -57);
                GiftDescLab.effectColor = new Color(0, 0.56f, 1f);
                break;
            case NORMAL: break;
            case Free: break;

        }
        switch (_type)
        {
            case Free:
                // Free uses a fixed title and a price of 1, turns on FreeLab and hides the gift
                // line.
                TitleLab.text = "￥1=10元宝";
                PriceLab.text = OTManager.Get("recharge_item_rmb", "1");
                FreeLab.gameObject.SetActive(true);
                GiftDescLab.gameObject.SetActive(false);
                Icon.spriteName = "6101012";
                break;
            case NORMAL:
                InitIndexItem();
                break;

        }
    }

    /// <summary>
    /// Picks firstGiftValue when RechargeManager.IsDouble is true for this index and giftValue
    /// otherwise, but shows the gift text only in the double case.
    /// </summary>
    private void InitIndexItem()
    {
        Config.RechargeData data = ManagerTemplate<RechargeManager>.instance.GetRechargeData(_index);

        Config.GiftValue giftValue = null;

        bool isDouble = false;
        if (ManagerTemplate<RechargeManager>.instance.IsDouble(_index))
        {
            isDouble = true;
            giftValue = data.firstGiftValue;
        }
        else
        {
            isDouble = false;
            giftValue = data.giftValue;
        }

        // The icon sprite name is the numeric resId written as text.
        Icon.spriteName = data.resId.ToString();
        PriceLab.text = OTManager.Get("recharge_item_rmb", data.rmb.ToString());
        TitleLab.text = data.yuanbao.ToString() + "元宝";

        if (isDouble)
        {
            GiftDescLab.text = OTManager.Get("recharge_item_gift_value", giftValue.value.ToString());
            GiftDescLab.gameObject.SetActive(true);
        }
        else
        {
            GiftDescLab.text = string.Empty;
            GiftDescLab.gameObject.SetActive(false);
        }
    }

    public void UpdateItem()
    {
        InitItem();
    }
}
