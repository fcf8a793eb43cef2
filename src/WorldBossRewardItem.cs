/*
 * One row of the damage reward list: it shows the first award of a damage threshold, the player's
 * progress toward it and a claim button. SetData stores the config and calls UpdateView, which
 * fetches the server entry for that threshold from DungeonManager. The button is enabled only
 * while that entry reports RS_AllowGet.
 */
using UnityEngine;

public class WorldBossRewardItem : MonoBehaviour
{
    public UILabel txtProgress;
    public UILabel txtItemName;
    public UILabel txtTitle;
    public UIButton btnGet;
    public ClonePrefab itemView;

    Config.CfgWorldBossDamageAward cfgData;
    NetProtocol.WbDmaType netData;

    void Awake()
    {
        Pool.GetComponent<UIEventListener>(btnGet).onClick = OnGetClicked;
    }

    void OnGetClicked(GameObject go)
    {
        GetReward();
    }

    public void SetData(Config.CfgWorldBossDamageAward cfgWorldBossDamageAward)
    {
        cfgData = cfgWorldBossDamageAward;
        CommonItemSlot slot = (CommonItemSlot)itemView.instance;
        // The slot is shrunk to 0.6 of its size to fit the row.
        slot.transform.localScale = Vector3.one * 0.6f;

        // Only the first award is shown, and its type field is used as the goods id.
        Config.Goodscfg goodCfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfgWorldBossDamageAward.damAward[0].type);
        CommonItem item = new CommonItem(goodCfg.id,-1);
        item.isShowItemName = false;
        slot.UpdateCommonItemSlot(item);
        txtItemName.text = item.item.itemcfg.goodsName + "x" + cfgWorldBossDamageAward.damAward[0].num;

        txtTitle.text = "今日输出达到" + cfgWorldBossDamageAward.damVal + "领取";

        UpdateView();
    }

    //更新奖励信息
    public void UpdateView()
    {
        netData = ManagerTemplate<DungeonManager>.instance.GetWorldBossReward(cfgData.damVal);
        // With no server entry yet, progress counts as 0, for example "0 / damVal".
        int progress = netData != null ? netData.dam : 0;
        txtProgress.text = "进度：" + progress + " / " + cfgData.damVal;
        btnGet.isEnabled = (netData != null && netData.status == (int)NetProtocol.RewardStatus.RS_AllowGet);
    }

    //领取奖励
    public void GetReward()
    {
        // Disabled at once; only a later UpdateView can enable it again.
        btnGet.isEnabled = false;
        NetProtocol.WorldBossDamaGetReq req = new NetProtocol.WorldBossDamaGetReq();
        // Needs netData from an earlier UpdateView; the request carries that entry's cfg_dam.
        req.cfg = netData.cfg_dam;
        PrireLin.Managers.ProtocolManager.instance.SendMessage(12904, req);
    }

    //是否可以领取奖励
    public bool CanGetReward()
    {
        if (netData == null)
            return false;
        return netData.status == (int)NetProtocol.RewardStatus.RS_AllowGet;
    }
}
