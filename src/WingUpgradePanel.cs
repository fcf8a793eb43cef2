/*
 * Runs a wing activation and upgrade panel. _FunPanel sets the mode and title from funType, clears
 * the property list and sends "WING_REF_UPGRADE_PANEL". RefUnActivePart and RefActivePart receive
 * a WingData and store it in tempWingdata, which every button handler reads and returns early
 * without. RefActivePart also computes the state the upgrade buttons depend on: sunny (upgrades
 * left today), todayuptimes and CostOnceinfo (the one-click gold total). Each button checks the
 * player's balance locally. It then sends a WingCommand.NAME notification whose Type picks the
 * proxy method and whose Body is the protocol request.
 */
using System;
using DataCfgs;
using PrireLin.Managers;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 翅膀提升面板
/// </summary>
public class WingUpgradePanel : Panel
{
    /// <summary>
    /// Values accepted by _FunPanel. Any other string leaves the title and toggle as they were, but
    /// still clears the properties and requests a refresh.
    /// </summary>
    public const string FUN_ACTIVE = "1";
    public const string FUN_UPGRADE = "2";

    /// <summary>
    /// 顶部标题
    /// </summary>
    public UILabel txtTitle;
    /// <summary>
    /// 战斗力
    /// </summary>
    public UILabel txtPower;
    /// <summary>
    /// 界面模式
    /// false：激活
    /// true：升级
    ///</summary>
    public UIToggle togMode;
    /// <summary>
    /// 关闭
    /// </summary>
    public UIButton btnClose;
    /// <summary>
    /// 翅膀名字
    /// </summary>
    public UILabel txtWingName;
    /// <summary>
    /// 属性容器
    /// </summary>
    public PropertyContainer comparecontainer;
    /// <summary>
    /// 装备标记
    /// </summary>
    public GameObject MarkEquip;
    /// <summary>
    /// 大纹理
    /// </summary>
    public UITexture texWing;
    /// <summary>
    /// 已激活部分面板
    /// </summary>
    public GameObject ActivePart;
    /// <summary>
    /// 升级按钮
    /// </summary>
    public UIButton btnUpgrade;
    /// <summary>
    /// 一键升级
    /// </summary>
    public UIButton btnOnceUp;
    /// <summary>
    /// 组
    /// </summary>
    public ToggleGroup togGroup;
    /// <summary>
    /// 进度条
    /// </summary>
    public UISlider barLevel;
    /// <summary>
    /// 进度数值显示
    /// </summary>
    public UILabel txtEXP;
    /// <summary>
    /// 升级需求
    /// </summary>
    public UISprite spCurrency;
    /// <summary>
    /// Shown instead of spCurrency when the wing's upcost is 6, meaning the upgrade is paid with
    /// items.
    /// </summary>
    public UISprite spItem;
    /// <summary>
    /// 消耗数目
    /// </summary>
    public UILabel txtUpCost;
    /// <summary>
    /// 一键升级需求数目
    /// </summary>
    public UILabel txtUpOneClick;
    /// <summary>
    /// 今日次数
    /// </summary>
    public UILabel txtTimesToday;

    /// <summary>
    /// Sum of gold costs for the levels left in the current star. PlayFun sets it, and
    /// OnceClickUpgrade compares it with gold. It stays 0 until PlayFun has run.
    /// </summary>
    private int CostOnceinfo;    // 一键升级预计花销


    /// <summary>
    /// 绑金
    /// </summary>
    public UILabel txtBindGold;
    /// <summary>
    /// 金币
    /// </summary>
    public UILabel txtGold;
    /// <summary>
    /// 激活消耗提示语
    /// </summary>
    public UILabel txtActiveHint;
    /// <summary>
    /// 绑金激活
    /// </summary>
    public UIButton btnBindGoldActive;
    /// <summary>
    /// 金币激活
    /// </summary>
    public UIButton btnGoldActive;

    //=============================================================================
    // 宏变量
    //=============================================================================
    private WingData tempWingdata;

    /// <summary>
    /// Id of the wing whose texture was last loaded by this panel, so the texture is reloaded only
    /// when the wing changes.
    /// </summary>
    private int mIdinfo;
    /// <summary>
    /// Copied from Info.times and passed to GetWingUpMoney as the count of upgrades already done
    /// today.
    /// </summary>
    private int todayuptimes;    // 今日升级次数
    /// <summary>
    /// Daily limit minus upgrades done today. When it is 0 or less, both upgrade buttons are
    /// blocked, except single upgrades whose upcost is 6.
    /// </summary>
    private int sunny;    // 升级全局限制-今日次数

    // 只执行一次
    protected override void _FirstInit()
    {
        // Runs once. The button fields must be assigned before the panel first initialises, or the
        // lookups fail.
        Pool.GetComponent<UIEventListener>(btnClose).onClick = OnClickbtnClose;
        Pool.GetComponent<UIEventListener>(btnBindGoldActive).onClick = OnClickbtnBindGoldActive;
        Pool.GetComponent<UIEventListener>(btnGoldActive).onClick = OnClickbtnGoldActive;
        Pool.GetComponent<UIEventListener>(btnUpgrade).onClick = OnClickbtnUpgrade;
        Pool.GetComponent<UIEventListener>(btnOnceUp).onClick = OnceClickUpgrade;
    }
    private void BtRefreshCD()
    {
        // Invoke finds the method by its name string, so renaming Refreshbt breaks this call
        // without a compile error.
        Invoke("Refreshbt", 0.3f);
    }
    void Refreshbt()
    {
        btnUpgrade.isEnabled = true;
        btnOnceUp.isEnabled = true;
        EventManager.instance.DispatchEvent(WingManager.instance, "WING_LIST_UPDATED");

    }
    /// <summary>
    /// Re-enables both upgrade buttons and dispatches WING_LIST_UPDATED whenever the panel is
    /// disabled.
    /// </summary>
    void OnDisable()
    {
        Refreshbt();
    }
    #region 按钮事件
    // btnUpgrade 只有单一升级功能
    void OnClickbtnUpgrade(GameObject go)
    {
        if (tempWingdata == null)
        {
            return;
        }
        // Item upgrades (upcost 6) skip the daily count check. For example, with a limit of 5 and
        // 5 done today, sunny is 0 and a money upgrade stops here.
        if (tempWingdata.upcost != 6 && sunny <= 0)
        {
            EventManager.instance.DispatchEvent(WingManager.instance, "WING_LIST_UPDATED");
            // VIP level 10 or higher, except 98, gets tip 1201. Every other level is sent to the
            // VIP panel, along with this panel's prefab path.
            if (PlayerManager.me.vip >= 10 && PlayerManager.me.vip!=98)
            {
                TipsManager.ShowTip(1201);
            }
            else
            {
                CloseParam cloparam = new CloseParam();
                cloparam.name = "UI/Prefab/Wing/WingNewPanel";
                JumpVIPPanel.Show("提升VIP等级可以增加该翅膀的升级次数", cloparam);
            }
            return;
        }
        NetProtocol.WingUpgradeReq req = new NetProtocol.WingUpgradeReq();
        req.cfg_id = tempWingdata.Cfg.id;
        // upcost becomes the request's upgrade_type. For 5 and 4 the matching balance is checked
        // before sending; any other value is sent without a local check.
        req.upgrade_type = (byte)tempWingdata.upcost;

        // 检查是否买得起
        if (tempWingdata.upcost == 5)
        {
            // Price of the next bind-gold upgrade (money type 1), priced from today's upgrade
            // count.
            if (PlayerManager.me.bind_gold < WingManager.instance.GetWingUpMoney(1, tempWingdata.Cfg, todayuptimes))
            {
                TipsManager.ShowTip(261);
                CloseParam cloparam = new CloseParam();
                cloparam.name = "UI/Prefab/Wing/WingNewPanel";
                JumpChargePanel.Show(cloparam);
                return;
            }
            else
            {
                Facade.Instance.SendNotification(WingCommand.NAME, req, WingCommand.WING_NEW_REQ_UPGRADE);
            }
        }
        else if (tempWingdata.upcost == 4)
        {
            // Same check for gold, which is money type 2.
            if (PlayerManager.me.gold < WingManager.instance.GetWingUpMoney(2, tempWingdata.Cfg, todayuptimes))
            {
                TipsManager.ShowTip(232);
                CloseParam cloparam = new CloseParam();
                cloparam.name = "UI/Prefab/Wing/WingNewPanel";
                JumpChargePanel.Show(cloparam);
                return;
            }
            else
            {
                Facade.Instance.SendNotification(WingCommand.NAME, req, WingCommand.WING_NEW_REQ_UPGRADE);
            }
        }
        else
        {
            Facade.Instance.SendNotification(WingCommand.NAME, req, WingCommand.WING_NEW_REQ_UPGRADE);
        }


    }
    void OnceClickUpgrade(GameObject go)
    {
        if (tempWingdata == null)
        {
            return;
        }
        // Unlike the single upgrade, one-click has no upcost exemption from the daily limit.
        if (sunny <= 0)
        {
            EventManager.instance.DispatchEvent(WingManager.instance, "WING_LIST_UPDATED");
            if (PlayerManager.me.vip >= 10 && PlayerManager.me.vip != 98)
            {
                TipsManager.ShowTip(1201);
            }
            else
            {
                CloseParam cloparam = new CloseParam();
                cloparam.name = "UI/Prefab/Wing/WingNewPanel";
                JumpVIPPanel.Show("提升VIP等级可以增加该翅膀的升级次数", cloparam);
            }
            return;
        }
        

        // Always compares gold, even for wings whose upcost is 5 or 6, because CostOnceinfo is
        // built from money type 2.
        if (PlayerManager.me.gold < CostOnceinfo)
        {
            TipsManager.ShowTip(232);
            CloseParam cloparam = new CloseParam();
            cloparam.name = "UI/Prefab/Wing/WingNewPanel";
            JumpChargePanel.Show(cloparam);
            return;
        }
        else
        {
            // Only the config id is sent; the number of levels to buy is not part of the request.
            NetProtocol.WingStarNewReq req = new NetProtocol.WingStarNewReq();
            req.cfg_id = tempWingdata.Cfg.id;
            Facade.Instance.SendNotification(WingCommand.NAME, req, WingCommand.WING_NEW_REQ_ONCEUP);
        }

    }

    // btnBindGoldActive
    void OnClickbtnBindGoldActive(GameObject go)
    {
        if (tempWingdata == null)
        {
            return;
        }
        // Bind-gold activation (active_type 2). On a shortage it only shows a tip, while the gold
        // path below also opens the charge panel.
        if (PlayerManager.me.bind_gold < tempWingdata.Cfg.activeBindGold)
        {
            TipsManager.ShowTip(261);
            return;
        }
        NetProtocol.WingActiveNewReq req = new NetProtocol.WingActiveNewReq();
        req.cfg_id = tempWingdata.Cfg.id;
        req.active_type = 2;
        Facade.Instance.SendNotification(WingCommand.NAME, req, WingCommand.WING_NEW_ACTIVE_WING);
    }

    // btnGoldActive
    void OnClickbtnGoldActive(GameObject go)
    {
        if (tempWingdata == null)
        {
            return;
        }
        if (PlayerManager.me.gold < tempWingdata.Cfg.activeGold)
        {
            TipsManager.ShowTip(232);
            CloseParam cloparam = new CloseParam();
            cloparam.name = "UI/Prefab/Wing/WingNewPanel";
            JumpChargePanel.Show(cloparam);
            return;
        }
        NetProtocol.WingActiveNewReq req = new NetProtocol.WingActiveNewReq();
        req.cfg_id = tempWingdata.Cfg.id;
        // active_type 1 marks activation paid in gold.
        req.active_type = 1;
        Facade.Instance.SendNotification(WingCommand.NAME, req, WingCommand.WING_NEW_ACTIVE_WING);
    }
    #endregion

    void OnClickbtnClose(GameObject go)
    {
        // Closes by prefab path, then dispatches WING_LIST_UPDATED so list listeners can refresh.
        UIManager.instance.CloseUIPanel("UI/Prefab/Wing/WingUpgradePanel");
        PrireLin.Managers.EventManager.instance.DispatchEvent(WingManager.instance, "WING_LIST_UPDATED");
    }

    public override void _FunPanel(string funType)
    {
        switch (funType)
        {
            case FUN_ACTIVE:
                txtTitle.text = OTManager.instance.GetOT("WING_NEW_ACTIVE_TITLE");
                togMode.value = false;
                break;
            case FUN_UPGRADE:
                txtTitle.text = OTManager.instance.GetOT("WING_NEW_UPGRADE_TITLE");
                togMode.value = true;
                break;

        }
        // Clears the entries that RefUnActivePart and PlayFun add, before new data arrives.
        comparecontainer.HideAllProperty();

        // 给予界面翅膀数据
        Facade.Instance.SendNotification("WING_REF_UPGRADE_PANEL");
    }
    /// <summary>
    /// 刷新未激活界面部分
    /// </summary>
    public void RefUnActivePart(WingData data)
    {
        // Loads the texture every time and records its id in mIdinfo, so a later PlayFun for the
        // same wing skips reloading it.
        tempWingdata = data;

        string str = "UI/Texture/WingImage/" + data.Cfg.panelImgId;
        Texture tex = Pool.GetPrefab(str) as Texture;
        texWing.mainTexture = tex;
        mIdinfo = data.Cfg.id;
        MarkEquip.SetActive(WingManager.instance.CurWingID == data.Cfg.id);

        txtBindGold.text = data.Cfg.activeBindGold.ToString();
        txtGold.text = data.Cfg.activeGold.ToString();
        txtPower.text = OTManager.instance.GetOT("p_power", data.Property.total.ToString());
        // Below the wing's activeLv, both activation buttons are disabled. In both branches the
        // gold button's label is set to the hint text.
        if (PlayerManager.me.lv < data.Cfg.activeLv)
        {
            txtActiveHint.text = "[b]" + OTManager.instance.GetOT("WING_NEW_ACTIVE_HINT_3", data.Cfg.activeLv.ToString());
            btnBindGoldActive.isEnabled = false;
            btnGoldActive.isEnabled = false;
            btnGoldActive.SetButtonLabel(txtActiveHint.text, true);
        }
        else
        {
            txtActiveHint.text = "[b]" + OTManager.instance.GetOT("WING_NEW_ACTIVE_HINT_4");
            btnBindGoldActive.isEnabled = true;
            btnGoldActive.isEnabled = true;
            btnGoldActive.SetButtonLabel(txtActiveHint.text, true);
        }

        var ac = WingManager.instance.FormatWingProperty(tempWingdata.Property);
        foreach (WingAttribute pro in ac)
        {
            // Skips "nothing" keys and values exactly equal to "0-0". PlayFun's filter instead
            // drops any value containing "0-0".
            if (pro.key != "nothing" && pro.value != "0-0")
            {
                comparecontainer.AddProperty(pro.key, pro.value);
            }
        }
    }

    private void PlayFun(WingData data)
    {
        tempWingdata = data;
        MarkEquip.SetActive(WingManager.instance.CurWingID == data.Cfg.id);

        // 刷新面板
        if (tempWingdata != null)
        {
            todayuptimes = tempWingdata.Info.times;
            int ac = 0;
            // Entry 0 holds the base limit. If an entry's count equals the VIP level as text, the
            // limit is that entry's value plus the base; otherwise it is the base. For example,
            // base 3, an entry with count "5" and value 2, and VIP 5 give ac = 5. If VIP matches
            // entry 0 itself, the base is doubled. An empty list leaves ac at 0.
            for (int j = 0; j < data.Cfg.upCountLimit.Count; j++)
            {
                if (PlayerManager.me.vip.ToString() != data.Cfg.upCountLimit[j].count)
                {
                    ac = data.Cfg.upCountLimit[0].value;
                    continue;
                }
                else
                {
                    ac = data.Cfg.upCountLimit[j].value + data.Cfg.upCountLimit[0].value;
                    break;
                }
            }
            // For example, ac 5 and 3 done today give sunny 2, shown in green. At 0 or below it is
            // shown in red.
            sunny = ac - data.Info.times;
            string huijiao = "[ff0000]";
            if (sunny > 0)
            {
                huijiao = "[00ff00]";
            }
            // A limit of 999999 or more hides the remaining-count label entirely.
            if (ac >= 999999)
            {
                txtTimesToday.text = string.Empty;
            }
            else
            {
                txtTimesToday.text = "[f3ecb4]今日剩余次数：[-]" + huijiao + sunny.ToString() + "[-]";
            }
            // Red point node keyed by "WING" plus the config id. It may be null, and is then not
            // updated.
            RedPointNode node = RedPointManager.instance.rootNode.getNode("WING" + tempWingdata.Cfg.id);

            // count becomes 1 for item upgrades, or when the next money upgrade is free. It feeds
            // the red point below.
            int count = 0;
            // 处理升级花费
            switch (tempWingdata.upcost)
            {
                case 6:
                    spCurrency.gameObject.SetActive(false);
                    spItem.gameObject.SetActive(true);
                    // Each goods entry overwrites the sprite and text, so the last entry is the
                    // one displayed, as owned/required.
                    foreach (Config.GoodsList condog in tempWingdata.Cfg.uplvCond)
                    {
                        
                        InvGameItem itmData = new InvGameItem(condog.goodsId, 0, (short)condog.num);
                        spItem.spriteName = itmData.itemcfg.icon;
                        
                        txtUpCost.text = ItemManager.instance.SpecifyItemCount(itmData.itemcfg.id).ToString() + "/" + itmData.total.ToString();
                    }
                    count++;
                    break;
                case 5:
                    spCurrency.gameObject.SetActive(true);
                    spItem.gameObject.SetActive(false);

                    spCurrency.spriteName = "GG_BT_03";
                    // Uses Info.times, while the gold case uses todayuptimes. Both hold the same
                    // value, assigned above.
                    int bid = WingManager.instance.GetWingUpMoney(1, tempWingdata.Cfg, tempWingdata.Info.times);
                    if (bid == 0)
                    {
                        txtUpCost.text = "[00ff00]本次免费[-]";
                        count++;
                    }
                    else
                    {
                        txtUpCost.text = bid.ToString();
                    }
                    break;
                case 4:
                    spCurrency.gameObject.SetActive(true);
                    spItem.gameObject.SetActive(false);

                    spCurrency.spriteName = "GG_BT_02";
                    int id = WingManager.instance.GetWingUpMoney(2, tempWingdata.Cfg, todayuptimes);
                    if (id == 0)
                    {
                        txtUpCost.text = "[00ff00]本次免费[-]";
                        count++;
                    }
                    else
                    {
                        txtUpCost.text = id.ToString();
                    }

                    break;
            }
            if (node != null)
            {
                // Only activated wings below star 10 show the count; every other wing clears the
                // red point to 0.
                if (tempWingdata.Info.status == (int)WingstateType.STATE_ACTIVED && tempWingdata.Info.cur_star < 10)
                {
                    node.updateNum(count);
                }
                else
                {
                    node.updateNum(0);
                }
            }

            #region 计算一键花销
            // 今日升级次数是todayuptimes
            int empty = tempWingdata.Cfg.starLv - (int)tempWingdata.Info.cur_lv;//当前进度升满所需次数

            // Adds the gold price of each remaining level, starting from today's count. For
            // example, starLv 10, cur_lv 7 and 2 done today sum the costs at counts 2, 3 and 4. If
            // no levels remain, the total is 0 and shows as free.
            CostOnceinfo = 0;
            int k = todayuptimes;
            for (int m = 0; m < empty; m++)
            {

                CostOnceinfo += WingManager.instance.GetWingUpMoney(2, tempWingdata.Cfg, k);
                k++;
            }
            if (CostOnceinfo == 0)
            {
                txtUpOneClick.text = "[00ff00]本次免费[-]";
            }
            else
            {
                txtUpOneClick.text = CostOnceinfo.ToString();
            }
            #endregion
            // 处理是否激活未激活
            ActivePart.SetActive(tempWingdata.Info.cur_star < 10);

            // 处理翅膀图片贴图
            if (mIdinfo != data.Cfg.id)
            {
                // Reloads the texture only when the wing changed since the last load; mIdinfo is
                // updated just after.
                string str = "UI/Texture/WingImage/" + data.Cfg.panelImgId;
                Texture tex = Pool.GetPrefab(str) as Texture;
                texWing.mainTexture = tex;
            }
            mIdinfo = data.Cfg.id;



            // 处理翅膀星级切换
            togGroup.ActiveTog(tempWingdata.Info.cur_star);

            // 处理翅膀升级
            barLevel.value = (float)tempWingdata.Info.cur_lv / tempWingdata.Cfg.starLv;
            // The bar is cur_lv / starLv, and the label scales both by 5. For example, cur_lv 3
            // and starLv 10 give a bar of 0.3 and "15/50".
            txtEXP.text = (tempWingdata.Info.cur_lv * 5).ToString() + "/" + (tempWingdata.Cfg.starLv * 5).ToString();
            // Shows power as current → preview. The compare list is built from DefaultProperty
            // against PreviewProperty.
            if (data.Property != null && data.PreviewProperty != null)
            {
                string powerText = data.Property.total.ToString() + "[b] → [/b]" + data.PreviewProperty.total.ToString();
                txtPower.text = OTManager.instance.GetOT("p_power", powerText);

                var props = WingManager.instance.FormatCompareProperty(tempWingdata.DefaultProperty, tempWingdata.PreviewProperty);
                foreach (WingAttribute pro in props)
                {
                    if (pro.key != "nothing" && !pro.value.Contains("0-0"))
                    {
                        comparecontainer.AddProperty(pro.key, pro.value);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Public entry for the activated-wing view; all refresh work happens in PlayFun.
    /// </summary>
    public void RefActivePart(WingData data)
    {
        PlayFun(data);
    }
}
