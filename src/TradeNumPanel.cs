/*
 * Quantity picker for moving an item into a trade. UpdateTradeNumPanel loads an item and starts
 * the count at its full stack total, and the add and minus buttons step the count. Confirm sends a
 * TradeItem with that count through two notifications and closes the panel, while deny or close
 * hands the item back. Holding a button starts a 0.75 s InvokeRepeating timer; once its tick
 * counter passes 2, a zero-delay Invoke chain steps the count until release or a bound. Releasing
 * calls CancelInvoke.
 */
using PureMVC.Patterns;
using UnityEngine;

public class TradeNumPanel : Panel
{

    public UIButton btnClose;
    public UIButton btnConfirm;
    public UIButton btnDeny;

    public UIButton btnAdd;
    public UIButton btnMiner;

    public CommonItemSlot tradeitemslot;

    public UILabel txtCareer;
    public UILabel txtLevel;
    public UILabel txtSex;
    public UILabel txtDes;

    public UILabel txtItemNum;

    TradeItem mTradeItem;


    private InvGameItem mItem;
    private int tradenum;
    /// <summary>
    /// The press flags are read by the running chains; a release sets them false, which stops the
    /// chain.
    /// </summary>
    private bool stateAddbtn = false;
    private bool stateMinusbtn = false;
    private int deltaTimeAdd = 0;
    private int deltaTimeMiner = 0;
   
    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(btnConfirm.gameObject).onClick = OnClickbtnConfirm;
        Pool.GetComponent<UIEventListener>(btnClose.gameObject).onClick = OnClickbtnDeny;
        Pool.GetComponent<UIEventListener>(btnDeny.gameObject).onClick = OnClickbtnDeny;

        Pool.GetComponent<UIEventListener>(btnAdd.gameObject).onClick = OnClickbtnAdd;
        Pool.GetComponent<UIEventListener>(btnAdd.gameObject).onPress = OnPressbtnAdd;

        Pool.GetComponent<UIEventListener>(btnMiner.gameObject).onClick = OnClickbtnMiner;
        Pool.GetComponent<UIEventListener>(btnMiner.gameObject).onPress = OnPressbtnMinus;
    }

    protected override void _Dispose()
    {
        mItem = null;
    }
    void OnClickbtnConfirm(GameObject go)
    {
        // Nothing is sent when there is no item or the count is zero.
        if (mItem != null && tradenum != 0)
        { 
            TradeItem titem = new TradeItem(mItem, tradenum);

            Facade.Instance.SendNotification(BackPackCommand.NAME, titem, "BACKPACK_SEND_TRADE_ITEM");
            Facade.Instance.SendNotification("BACKPACK_SEND_QUICKSHOP_ITEM", titem);    
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Backpack/TradeNumPanel");
        }
    }
    void OnClickbtnDeny(GameObject go)
    {
        if (mItem!=null)
        { 
            Facade.Instance.SendNotification("BACKPACK_PUT_TRADE_NUM_ITEM_BACK", mItem);
            ManagerTemplate<UIManager>.instance.CloseUIPanel("UI/Prefab/Backpack/TradeNumPanel");
        }
    }

    /// <summary>
    /// There is no bound check here; CalbtnAddMinusFun disables a button once a bound is reached.
    /// </summary>
    void OnClickbtnAdd(GameObject go)
    {
         tradenum ++ ;
         txtItemNum.text = tradenum.ToString();
         CalbtnAddMinusFun();
     
    }
    void OnPressbtnAdd(GameObject go,bool state)
    {
        stateAddbtn = state;
        if (state)
        {
            
            // The first tick fires at once, so counts of 1, 2 and 3 come at 0, 0.75 and 1.5 s, and
            // the third tick starts ContinueAdd.
            InvokeRepeating("PressAddTimeGrow", 0f, 0.75f);                              
        }
        else
        {
           
            // CancelInvoke without arguments stops every pending Invoke on this component,
            // including a running chain.
            CancelInvoke();
            deltaTimeAdd = 0;
        }
    }
   void PressAddTimeGrow()
    {
        deltaTimeAdd++;
        if (deltaTimeAdd > 2)
        { 
          Invoke("ContinueAdd",0f);        
        }
    }
    void ContinueAdd()
    {
         if (stateAddbtn)
         {
                // The add chain stops at the stack total.
                if (tradenum < mItem.miteminfo.total)
                {
                    OnClickbtnAdd(null);
                    Invoke("ContinueAdd", 0f);
                }
         }
    }
    void OnClickbtnMiner(GameObject go)
    {
         tradenum--;
         txtItemNum.text = tradenum.ToString();
         CalbtnAddMinusFun();
    }
    void OnPressbtnMinus(GameObject go, bool state)
    {      
        stateMinusbtn = state;
        if (state)
        {         
            InvokeRepeating("PressMinerTimeGrow", 0f, 0.75f);  
        }
        else
        {          
            CancelInvoke ();
            deltaTimeMiner = 0;               
        }
    }
    void PressMinerTimeGrow()
    {
        deltaTimeMiner++;
        if (deltaTimeMiner > 2)
        {
            Invoke ("ContinueMiner", 0f);                             
        }
    }
     void ContinueMiner()
     {
            if (stateMinusbtn)
            {
                // The minus chain stops at 1.
                if (tradenum > 1)
                {
                    OnClickbtnMiner(null);
                    Invoke("ContinueMiner", 0f);
                }
            }
     }
    public void UpdateTradeNumPanel(InvGameItem item)
    {
        // Passing the same item again refreshes nothing and keeps the current count.
        if (mItem!=item)
        {
            mItem = item;

            if (mItem != null)
            {
                tradeitemslot.UpdateCommonItemSlot(item.itemcfg.id, 1);

                txtCareer.text = PrireLin.Managers.OTManager.instance.GetOT("career" + item.itemcfg.career);
                txtLevel.text = PrireLin.Managers.OTManager.instance.GetOT("COMMON_ITEM_LV", new string[]{item.itemcfg.level.ToString()});
                txtSex.text = PrireLin.Managers.OTManager.instance.GetOT("sex" + item.itemcfg.sex);

                // Only types other than 1 and 11 set a description; for those two types txtDes
                // keeps its earlier text.
                if (item.itemcfg.type != 1 && item.itemcfg.type != 11)
                {
                    txtDes.text = item.itemcfg.typeDes;
                }

                txtItemNum.text = mItem.miteminfo.total.ToString();

                tradenum = mItem.miteminfo.total;
                CalbtnAddMinusFun();

            }
        }
    }
    /// <summary>
    /// With a total of 5: a count of 3 enables both buttons, 1 enables add only, and 5 enables
    /// minus only. A total of 1 with a count of 1 disables both. Counts outside 1..total leave the
    /// states unchanged.
    /// </summary>
    void CalbtnAddMinusFun()
    {
        if (tradenum < mItem.miteminfo.total && tradenum > 1)
        {
            btnAdd.isEnabled = true;
            btnMiner.isEnabled = true;
        }
        else if (tradenum == 1)
        {
            if (tradenum == mItem.miteminfo.total)
            {
                btnAdd.isEnabled = false;
                btnMiner.isEnabled = false;
            }
            else
            {
                btnAdd.isEnabled = true;
                btnMiner.isEnabled = false;
            }
        }
        else if (tradenum == mItem.miteminfo.total)
        {
            btnAdd.isEnabled = false;
            btnMiner.isEnabled = true;
        }
    }
}
