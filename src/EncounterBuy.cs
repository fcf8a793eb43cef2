/*
 * Runs the panel for buying energy with bound gold or gold. On enable it reads today's purchase
 * count, loads the price entry for the next purchase, builds the currency options and preselects
 * one the player can afford. The add and subtract buttons, the typed quantity and the currency
 * toggles all update the same total-price label through UpdateColor, sharing mTotle, oneprice and
 * nSumCost. The buy button checks the selected currency's balance, then either sends the purchase
 * notification and closes the panel, or shows a tip and may open the recharge panel.
 */
using UnityEngine;
using NetProtocol;

/// <summary>
/// 奇遇 购买能量功能
/// </summary>
public class EncounterBuy : Panel
{
    public UIButton nAdd;
    public UIButton nSub;
    public UIButton nBuy;
    public UIButton nClose;
    public UILabel nSumPrice;
    public UIInput nInput;
    public UISprite nLeftbg;
    public UISprite nRightbg;

    public UIToggle nBlend;       //绑定
    public UIToggle nGold;        //元宝
    public UILabel nBlendCost;    //绑定需要
    public UILabel nGoldCost;     //元宝需要
    public UILabel nValueBuyLabel;//购买一点花费数值
    public GameObject nObjGold;
    public GameObject nObjBlind;
    public UIGrid nMoneyGrid;

    //价格相关
    private int mCurEng=0;           //当前能量
    private byte mTodayBuyTimes = 0; //今日购买次数
    /// <summary>
    /// Quantity to buy; reset to 1 each time the panel opens, and the buttons never take it below
    /// 1.
    /// </summary>
    private int mTotle = 1;          //购买数量
    /// <summary>
    /// 0 means bound gold and 1 means gold; it is sent as the request type.
    /// </summary>
    private int mCostType = 0;
    private Config.CfgadventureTbl cfgadv;
    private Config.EnergyBuy cfgbuy;  //读取表格开关数据
    private bool isFirst = true;
    private int oneprice = 0;
    /// <summary>
    /// Unit prices read from the price entry; -1 marks a currency that the entry does not offer,
    /// and the branches that pick a price check for it.
    /// </summary>
    private int blindcost = (-1);
    private int goldcost = (-1);
    /// <summary>
    /// mTotle × oneprice as last shown; the buy button compares the balance against this value.
    /// </summary>
    private int nSumCost = (-1);      //需求
    /// <summary>
    /// Cap on energy after buying; the add button, ChangeTotle and UpdateBt all clamp against it.
    /// </summary>
    private int EnenyAll = 5;
 
    void Awake()
    {
        //按钮监听
        Pool.GetComponent<UIEventListener>(nAdd).onClick = OnClickbtnAdd;
        Pool.GetComponent<UIEventListener>(nSub).onClick = OnClickbtnSub;
        Pool.GetComponent<UIEventListener>(nBuy).onClick = OnClickbtnBuy;
        Pool.GetComponent<UIEventListener>(nClose).onClick = OnClickbtnClose;
        EventDelegate.Add(nBlend.onChange, OnClickCurrcyToggle);
        EventDelegate.Add(nGold.onChange, OnClickCurrcyToggle);
        cfgadv = ManagerTemplate<DungeonManager>.instance._nEncounterTbl;
    }
    void OnEnable()
    {
        mTotle = 1;//数量重置
        nInput.label.text = "1";
        mCurEng = 0;
        mTodayBuyTimes = ManagerTemplate<DungeonManager>.instance.nEncounterResp.buy_time;
        // The price entry is for the next purchase: with two purchases already made today, entry 3
        // is fetched.
        cfgbuy = ManagerTemplate<DungeonManager>.instance.GetEnergyBuyCfg((byte)(mTodayBuyTimes + 1));
        string col = "[ffffff]";
        // Must run before the selection below, because it sets blindcost and goldcost.
        CreateToggleItem();
       
        //自动选择可用办法
        if (PlayerManager.me.bind_gold >= blindcost && blindcost != (-1))
        {
            mCostType = 0;
            SelectCostToggle(nBlend, nGold);
            oneprice = blindcost;
        }
        else if (PlayerManager.me.gold >= goldcost && goldcost != (-1))
        {
            mCostType = 1;
            SelectCostToggle(nGold, nBlend);
            oneprice = goldcost;
        }
        else if (goldcost != (-1))
        {
            mCostType = 1;
            SelectCostToggle(nGold, nBlend);
            col = "[ff0000]";
            oneprice = goldcost;
        }
        else if (blindcost != (-1))
        {
            mCostType = 0;
            SelectCostToggle(nBlend, nGold);
            col = "[ff0000]";
            oneprice = blindcost;
        }

        nValueBuyLabel.text = "花费[00ff00]" + oneprice.ToString() + "[-]元宝购买[00ff00]" + cfgbuy.value.ToString() + "[-]点精力\n\n(今日已购买" + mTodayBuyTimes.ToString() + "次)";
        nSumCost = mTotle * oneprice;
        nSumPrice.text = "总价：" + col + nSumCost.ToString() + "[-]";
        nAdd.isEnabled = true;
        // Subtract starts disabled because the quantity is 1.
        nSub.isEnabled = false;
    }

    /// <summary>
    /// Both toggles call this on any change; if both checks pass, gold wins because its check runs
    /// second. UpdateColor runs before the total so the colour matches the new currency.
    /// </summary>
    private void OnClickCurrcyToggle()
    {
        if (nBlend.value && blindcost != -1)
        {
            mCostType = 0;
            oneprice = blindcost;
        }
        if (nGold.value && goldcost != -1)
        {
            mCostType = 1;
            oneprice = goldcost;
        }
        string col = UpdateColor();
        nSumCost = mTotle * oneprice;
        nSumPrice.text = "总价：" + col + nSumCost.ToString() + "[-]";
    }

    private void OnClickbtnAdd(GameObject go)
    {
         
        // Adds one while current energy plus quantity is below EnenyAll: with energy 2 and
        // quantity 2, 4 < 5 lets it rise to 3, then 2 + 3 equals 5 and the add button is disabled.
        if (ManagerTemplate<DungeonManager>.instance.nEncounterResp.energy_val + mTotle < EnenyAll)
        {
            mTotle++;
            nInput.label.text = mTotle.ToString();//购买数量
            nSub.isEnabled = true;
        }
         if (ManagerTemplate<DungeonManager>.instance.nEncounterResp.energy_val + mTotle == EnenyAll)
        {
            nAdd.isEnabled = false;
        }
        string col = UpdateColor();
        nSumCost = mTotle * oneprice;
        nSumPrice.text = "总价：" + col + nSumCost.ToString() + "[-]";
    }
    private void OnClickbtnSub(GameObject go)
    {
        // Reaching 1 disables subtract, and any step down re-enables add.
        if (mTotle > 1)
        {
            mTotle--;
            nInput.label.text = mTotle.ToString();//购买数量
            nAdd.isEnabled = true;
        }
        if (mTotle == 1)
        {
            nSub.isEnabled = false;
        }

        string col = UpdateColor();
        nSumCost = mTotle * oneprice;
        nSumPrice.text = "总价：" + col + nSumCost.ToString() + "[-]";
    }
    /// <summary>
    /// The balance is checked against nSumCost, so the shown total must be current when the button
    /// is clicked.
    /// </summary>
    private void OnClickbtnBuy(GameObject go)
    {
        if (nBlend.value && blindcost != -1)
        {
            if (PlayerManager.me.bind_gold >= nSumCost)
            {
                AdventureBuyEnergyReq req = new AdventureBuyEnergyReq();
                req.type         = (short)mCostType;
                req.num          = (short)cfgbuy.value;
                PureMVC.Patterns.Facade.Instance.SendNotification(global::DungeonsCommand.NAME, req, "ENCOUNTER_BUY_REQ");
                // 关闭面板
                ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
            } 
            else
            {
                TipsManager.ShowTip("很遗憾，您的绑定元宝不足!");
                // The recharge panel opens only when gold is also short of the total; otherwise
                // only the tip shows.
                if (PlayerManager.me.gold < nSumCost)
                {
                    CloseParam closeParam = new CloseParam();
                    closeParam.name = "UI/Prefab/Dungeons/FloorPanel";
                    closeParam.funEx = "3";
                    JumpChargePanel.Show(closeParam);
                }
            }
        }
        else if (nGold.value && goldcost != -1)
        {
            if (PlayerManager.me.gold >= nSumCost)
            {
                AdventureBuyEnergyReq req = new AdventureBuyEnergyReq();
                req.type = (short)mCostType;
                req.num = (short)cfgbuy.value;
                PureMVC.Patterns.Facade.Instance.SendNotification(global::DungeonsCommand.NAME, req, "ENCOUNTER_BUY_REQ");
                // 关闭面板
                ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
            }
            else
            {
                // On this path a gold shortfall always opens the recharge panel as well as the
                // tip.
                TipsManager.ShowTip(232);
                CloseParam closeParam = new CloseParam();
                closeParam.name = "UI/Prefab/Dungeons/FloorPanel";
                closeParam.funEx = "3";
                JumpChargePanel.Show(closeParam);
            }
        }
    }

    private void OnClickbtnClose(GameObject go)
    {
        ManagerTemplate<UIManager>.instance.CloseUIPanel(this);
    }

    private void SelectCostToggle(UIToggle on, UIToggle off)
    {
        on.startsActive = true;
        off.startsActive = false;
        on.value = true;
        off.value = false;
    }

    /// <summary>
    /// Public entry for a typed quantity. Empty, "0" and "-" become 1 before parsing; other text
    /// that is not an integer makes int.Parse throw. Negative values reset to 1, and a quantity
    /// that would push mCurEng past EnenyAll is cut down, so with mCurEng 0 an entry of 8 becomes
    /// 5.
    /// </summary>
    public void ChangeTotle()
    {
        if (nInput.value == string.Empty || nInput.value == "0"|| nInput.value == "-")
        {
            nInput.value = "1";
        }
        mTotle = int.Parse(nInput.value);

        if (mTotle < 0)
        {
            mTotle = 1;
            nInput.value = "1";
        }
        if (mTotle + mCurEng > EnenyAll)
        {
            mTotle = EnenyAll - mCurEng;
            nInput.value = mTotle.ToString();
        }
        string col = UpdateColor();
        nSumCost = mTotle * oneprice;
        nSumPrice.text = "总价：" + col + nSumCost.ToString() + "[-]";

        UpdateBt(mTotle);
    }

  

    //重置操作按钮
    private void UpdateBt(int num)
    {
        // Add is off once num + mCurEng reaches EnenyAll; subtract is off at 1 or below.
        if (num + mCurEng >= EnenyAll)
        {
            nAdd.isEnabled = false;
        }
        else 
        {
            nAdd.isEnabled = true;
        }

        if (num <= 1) 
        {
            nSub.isEnabled = false;
        }
        else 
        {
            nSub.isEnabled = true;
        }
    }

    /// <summary>
    /// Returns red when the selected currency's balance is below mTotle times its price, and white
    /// otherwise or when no priced toggle is on. It also rewrites oneprice, which is why each
    /// caller runs it before computing nSumCost.
    /// </summary>
    private string UpdateColor()
    {
         string col = "[ffffff]";
         if (nBlend.value && blindcost != (-1))
        {
            if (PlayerManager.me.bind_gold < mTotle * blindcost)
            {
                col = "[ff0000]";
            }
            else
            {
                col = "[ffffff]";
            }
            oneprice = blindcost;
        }
        else if (nGold.value && goldcost != (-1))
        {
            if (PlayerManager.me.gold < mTotle * goldcost)
            {
                col = "[ff0000]";
            }
            else
            {
                col = "[ffffff]";
            }
            oneprice =goldcost;
        }
        return col;
    }

    private void CreateToggleItem()
    {
        // Both currency rows are hidden and both prices reset to -1, so only currencies in this
        // price entry reappear; a repeated valType overwrites the earlier value.
        nObjGold.SetActive(false);
        nObjBlind.SetActive(false);
        goldcost = (-1);
        blindcost = (-1);
        for (int i = 0; i < cfgbuy.price.Count; i++)
        {
            if (cfgbuy.price[i].valType == "gold")
            {
                nObjGold.SetActive(true);
                goldcost = cfgbuy.price[i].val;
                nGoldCost.text = goldcost.ToString();
            }
            else if (cfgbuy.price[i].valType == "bind_gold")
            {
                nObjBlind.SetActive(true);
                blindcost = cfgbuy.price[i].val;
                nBlendCost.text = blindcost.ToString();
            }
        }
        // Lays the grid out again after rows were shown or hidden.
        nMoneyGrid.Reposition();
    }
}
