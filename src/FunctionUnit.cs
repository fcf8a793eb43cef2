/*
 * One function-entry button. UpdateUnit binds a FuncCfg, sets the icon and refreshes the extra
 * label and the glow effect from the player's owned panel list. A click opens the configured UI
 * panel when UIManager reports the function available, or for a non-activity function when it
 * exists, and otherwise shows the config's open hint. After a click the unit also marks its
 * red-point node read, and when the owned entry has effect 1 and the open config has isClearEffect
 * 1, it sends a push request through TownCommand. The online-gift label refreshes once a second
 * through InvokeRepeating, which OnDisable cancels.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FunctionUnit : MonoBehaviour
{
    public GameObject functionEffect;
    public UIButton btnFunction;
    public UISprite spICON;
    public UILabel txtExtendHint;
    public TweenAlpha tweenExtendHint;

    /// <summary>
    /// Also copied into myfudata.fcfg, so FUData reports the same config.
    /// </summary>
    private FuncCfg myfcfg;
    FunctionUnitData myfudata = new FunctionUnitData();


    #region 功能项红点
    /// <summary>
    /// ClassifyHintType picks the value: None without a config, Once for openIndex 38 and Default
    /// for any other config.
    /// </summary>
    private enum HintType
    {
        None,
        Once,
        Default
    }
    HintType myHintType = HintType.None;
    bool isHintConsume = false;
    bool isCounting = false;
    public int hintcount = 0;
    #endregion

    #region
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnFunction).onClick = OnClickbtnFunction;
    }
    void OnEnable()
    {
        if (myfcfg != null)
        {
            // The node key is "FunctionUnit" plus openIndex; for example, openIndex 38 gives
            // "FunctionUnit38". It is re-activated each time the object is enabled after a config
            // has been bound.
            RedPointNode node = RedPointManager.instance.rootNode.getNode("FunctionUnit" + myfcfg.openIndex);
            if (node != null)
            {
                node.active = true;
            }
        }
    }
    void OnDisable()
    {
        // Stops the per-second online-gift refresh; isCounting is reset so the next
        // UpdateExtendShow starts it again.
        CancelInvoke();
        isCounting = false;
    }
    private void OnClickbtnFunction(GameObject go)
    {
        
        if (myfcfg!=null)
        {
            if (ManagerTemplate<UIManager>.instance.IsFunctionAvailable(myfcfg))
            {
                isHintConsume = true;
                CheckHint();
                // The config uses the string "null" to mean no function argument, and an empty
                // string is passed in its place.
                if (myfcfg.ui.func != "null")
                {
                    ManagerTemplate<UIManager>.instance.ShowUIPanel(myfcfg.ui.panel, true, myfcfg.ui.func, 0, _closeParam);
                }
                else
                {
                    ManagerTemplate<UIManager>.instance.ShowUIPanel(myfcfg.ui.panel, true, string.Empty, 0, _closeParam);
                }
            }
            else
            {
                
                // A non-activity function (isActivityOpen 0) can still open if UIManager says it
                // exists; an activity function that isn't available shows its open hint.
                if (myfcfg.isActivityOpen == 0)
                {
                    if(ManagerTemplate<UIManager>.instance.IsFunctionExist(myfcfg))
                    {
                        isHintConsume = true;
                        CheckHint();
                        if (myfcfg.ui.func != "null")
                        {
                            ManagerTemplate<UIManager>.instance.ShowUIPanel(myfcfg.ui.panel, true, myfcfg.ui.func, 0, _closeParam);
                        }
                        else
                        {
                            ManagerTemplate<UIManager>.instance.ShowUIPanel(myfcfg.ui.panel, true, string.Empty, 0, _closeParam);
                        }
                    }
                    else
                    {
                        TipsManager.ShowTip(fcfg.openHint);
                    }
                    
                }
                else
                {
                    TipsManager.ShowTip(fcfg.openHint);
                }
                
            }

            // The red point is marked read after every click, whether a panel opened or a tip was
            // shown.
            RedPointNode node = RedPointManager.instance.rootNode.getNode("FunctionUnit" + fcfg.openIndex);
            if (node != null)
            {
                node.OnRead();
            }

            NetProtocol.PanelId pid = ManagerTemplate<PlayerManager>.instance.OwnPanelList.Find((NetProtocol.PanelId e) => { return e.id == myfcfg.openIndex; });
            if(pid!=null)
            {
                
                FunctionOpenCfg focfg = ManagerTemplate<PlayerManager>.instance.GetFuncOpenCfg(pid.id);

                // The request is sent only when the owned entry's effect is 1 and the open
                // config's isClearEffect is 1.
                if (pid.effect == 1 && focfg.isClearEffect == 1)
                {
                    NetProtocol.PanelButtonPushReq req = new NetProtocol.PanelButtonPushReq();
                    req.panel_id = (byte)myfcfg.openIndex;
                    req.panel_type = 1;
                    Facade.Instance.SendNotification(TownCommand.NAME, req, "TOWN_PUSH_ONCE_HINT_PANEL");
                }
            }

        }
        
    }

    /// <summary>
    /// closeParam is stored on every call and passed to each ShowUIPanel call. The icon and hint
    /// type are reset only when the config changes; the same config just refreshes hints, and a
    /// null config clears the binding without a refresh.
    /// </summary>
    public void UpdateUnit(FuncCfg fcfg, CloseParam closeParam = null)
    {
		_closeParam = closeParam;
        if (this.myfcfg != fcfg)
        {
            this.myfcfg = fcfg;
            this.myfudata.fcfg = fcfg;
            if (myfcfg != null)
            {               
                myHintType = ClassifyHintType(myfcfg);
                ManagerTemplate<AniResManager>.instance.SetFunctionIcon(spICON, this.myfcfg.icon);
                CheckHint();
            }
        }
        else
        {
            CheckHint();
        }
    }

    void UpdateExtendShow()
    {
        // Runs only for configs with needExtendShow 1, and is dispatched on openIndex: 65 starts
        // the online-gift timer, 6 shows the VIP reward text and 46 the WiFi reward text. Other
        // indices leave the label unchanged.
        if (myfcfg != null && myfcfg.needExtendShow == 1)
        {
            switch (myfcfg.openIndex)
            {
                case 65://在线好礼
                    // The first call starts a repeat with no delay and a 1 second period, and
                    // isCounting becomes true inside the first run; later calls just refresh the
                    // label directly.
                    if (!isCounting)
                    {
                        InvokeRepeating("UpdateOnlineGiftExtendShow", 0, 1f);
                    }
                    else
                    {
                        UpdateOnlineGiftExtendShow();
                    }
                    break;
                case 6:
                    if (ManagerTemplate<VipManager>.instance.CanGetVIPReward())
                    {
                        txtExtendHint.text = OTManager.instance.GetOT("COMMON_CAN_GET_REWARD");
                    }
                    else
                    {
                        txtExtendHint.text = string.Empty;
                    }
                break;
                case 46:
                    if (ManagerTemplate<ActivityManager>.instance.WifiActivityData != null)
                    {
                        txtExtendHint.text = OTManager.instance.GetOT("COMMON_CAN_GET_REWARD");
                    }
                    else
                    {
                        txtExtendHint.text = string.Empty;
                    }

                break;
            }
        }
    }

    /// <summary>
    /// Without online activity data the label is left as it is. A claimable reward starts the
    /// label's blink tween and shows the claim text; otherwise the next reward time is shown.
    /// </summary>
    void UpdateOnlineGiftExtendShow()
    {
        isCounting = true;
        if (ManagerTemplate<ActivityManager>.instance.OnlineActivityData != null)
        {
            if (ManagerTemplate<ActivityManager>.instance.CanGetOnlineReward)
            {
                if (tweenExtendHint != null)
                {
                    tweenExtendHint.enabled = true;
                }
                txtExtendHint.text = OTManager.instance.GetOT("ACTIVITY_GET_ONLINE_RANK_HINT");
            }
            else
            {
                if (tweenExtendHint != null)
                {
                    tweenExtendHint.enabled = false;
                    // The alpha is reset because stopping the tween can leave the label
                    // part-faded.
                    txtExtendHint.alpha = 1;
                }
                txtExtendHint.text = ManagerTemplate<ActivityManager>.instance.getNextOnlineRewardTime();
            }
        }
    }

    public FuncCfg fcfg
    {
        get
        {
            return myfcfg;
        }
    }

    public FunctionUnitData FUData
    {
        get
        {
            return myfudata;
        }
    }

    /// <summary>
    /// openIndex 0 is always usable. Any other index is usable only when an owned entry with that
    /// id has status 1; status 2, any other status or no entry gives false.
    /// </summary>
    bool CheckCanUse()
    {
        bool isCanUse = false;
        if (fcfg.openIndex != 0)
        {
            List<NetProtocol.PanelId> piList = ManagerTemplate<PlayerManager>.instance.OwnPanelList;
            int eIndex = piList.FindIndex((NetProtocol.PanelId e) => { return e.id == fcfg.openIndex; });
            if (eIndex != -1)
            {
                switch (piList[eIndex].status)
                {
                    case 1:
                        isCanUse = true;
                        break;
                    case 2:
                        isCanUse = false;
                        break;
                }
            }
        }
        else
        {
            isCanUse = true;
        }
        return isCanUse;
    }

    private HintType ClassifyHintType(FuncCfg fcfg)
    {
        HintType htype = HintType.None;
        if (fcfg != null)
        {
            switch (fcfg.openIndex)
            {
                case 38:
                    htype = HintType.Once;
                    break;
                default:
                    htype = HintType.Default;
                    break;
            }
        }
        return htype;
    }
    /// <summary>
    /// Both refreshes are skipped while no config is bound.
    /// </summary>
    public void CheckHint()
    {
        if (myfcfg != null)
        {
            UpdateExtendShow();

            UpdateEffect();
        }
    }
    void UpdateEffect()
    {
        if (myfcfg != null)
        {
            // Effect 1 shows the glow and effect 2 hides it; other values, or no owned entry,
            // leave it as it was.
            NetProtocol.PanelId pid = ManagerTemplate<PlayerManager>.instance.OwnPanelList.Find((NetProtocol.PanelId e) => { return e.id == myfcfg.openIndex; });
            if (pid != null)
            {
                if (pid.effect == 1)
                {
                    if (functionEffect != null)
                    {
                        functionEffect.SetActive(true);
                    }
                }
                else if (pid.effect == 2)
                {
                    if (functionEffect != null)
                    {
                        functionEffect.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns 1 whatever config is passed.
    /// </summary>
    public int CalHintNum(FuncCfg f)
    {
        return 1;
	}

	/// <summary>
	/// Set by UpdateUnit and passed to every ShowUIPanel call on click.
	/// </summary>
	CloseParam _closeParam = null;
    #endregion
}
