/*
 * Shows card 1, with the yue widgets, and card 2, with the nian widgets, side by side. Both cards
 * go through UpdateKa with their own widgets. UpdateKa sets the remaining time or the price, then
 * leaves the buy button enabled, shows nothing more, or shows a reward with a claim button,
 * depending on card and reward state. GetCardShine then sets each card's highlight from
 * NewActivityManager, and the tip buttons show the card's privilege text at nTipsPos.
 */
using System;
using UnityEngine;

using Config;
using PureMVC.Patterns;

public class NewInvestPanel : NewActivityChild
{
	public UILabel yueRemainTime;
	public UILabel nianRemainTime;
	public UILabel yueInfoDesc;
	public UILabel nianInfoDesc;
	public ClonePrefab yueCP;
	public ClonePrefab nianCP;
	public UILabel yueDate;
	public UILabel nianDate;
	public UIButton btnYueTipInfo;
	public UIButton btnNianTipInfo;
	public UIButton btnYueItemTipInfo;
	public UIButton btnNianItemTipInfo;

    //卡蜡效果
    public GameObject nianShine;
    public GameObject yueShine;

    //浮动窗口的位置
    public GameObject nTipsPos;
    /// <summary>
    /// Set in Awake to the most recently awakened instance.
    /// </summary>
    public static NewInvestPanel nMyNewInvestPanel = null;

    public UIButton btnYue;
    public UIButton btnNian;
	private UILabel btnYueText;
	private UILabel btnNianText;

	public GameObject awardYueZone;
	public GameObject awardNianZone;

	private CurrencyOption yueCurrency
	{
		get
		{
			return yueCP.GetObject<CurrencyOption>(true);
		}
	}

	private CurrencyOption nianCurrency
	{
		get
		{
			return nianCP.GetObject<CurrencyOption>(true);
		}
	}


    void Awake()
    {
        nMyNewInvestPanel = this;

        btnYueText = btnYue.GetComponentInChildren<UILabel>();
        btnNianText = btnNian.GetComponentInChildren<UILabel>();

        nianShine.SetActive(false);
        yueShine.SetActive(false);

		Pool.GetComponent<UIEventListener>(btnYueTipInfo).onClick = OnClickYueTipInfo;
		Pool.GetComponent<UIEventListener>(btnNianTipInfo).onClick = OnClickNianTipInfo;
		
		// Each card's two tip buttons share one handler.
		Pool.GetComponent<UIEventListener>(btnYueItemTipInfo).onClick = OnClickYueTipInfo;
		Pool.GetComponent<UIEventListener>(btnNianItemTipInfo).onClick = OnClickNianTipInfo;
	}
	
	void OnClickYueTipInfo(GameObject go)
	{
		CardConfig info = VipManager.instance.GetVipCardConfig (1);
		// ~n markers in the config text become line breaks before the tip is shown.
		string spDesc = info.privilegeDesc.Replace ("~n", "\n");
		TextTip.show ("[00ff00]详细信息[-]\n\n" + spDesc, nTipsPos.transform, nTipsPos.transform.position, true);
	}
	
	void OnClickNianTipInfo(GameObject go)
	{
		CardConfig info = VipManager.instance.GetVipCardConfig (2);
		string spDesc = info.privilegeDesc.Replace ("~n", "\n");
		TextTip.show ("[00ff00]详细信息[-]\n\n" + spDesc, nTipsPos.transform, nTipsPos.transform.position, true);
	}

	protected override void OnUpdatePanel ()
	{
		UpdateYueKa ();
		UpdateNianKa ();
	}

    void UpdateKa(int index, UIButton button, UILabel cardInfoDesc, UILabel remainLabel, UILabel btnText, GameObject awardZone,CurrencyOption currency, UILabel labelDate)
	{
        //回归服设置为可以回归服获取有效性
        VipManager.instance.isNeedComeBack = true;

		NetProtocol.CardInfo info = VipManager.instance.GetVipCardInfo (index);

		CardConfig config = VipManager.instance.GetVipCardConfig (index);

		string color = "";
		if(info.valid_time != 0)
		{
			color = "[00ff00]";
		}
		remainLabel.text = color + "剩余时间:"+info.valid_time+"天";
		// A card with zero days left shows a fixed price for its index instead of the remaining
		// time.
		if(info.valid_time == 0)
		{
			if (index == 1)
			{
				remainLabel.text = "价格：30元";
			}
			else
			{
				remainLabel.text = "价格：198元";
			}


		}
		// The card is first reset to a disabled buy state, and the branches below only turn things
		// on.
		awardZone.SetActive (false);
		button.isEnabled = false;
		btnText.text = "购   买";
		cardInfoDesc.text = info.gold_desc;
		// card_state 0 enables the buy button, which calls the purchase method for card 1 or card
		// 2.
		if(info.card_state == 0)
		{
			button.isEnabled = true;
			Pool.GetComponent<UIEventListener>(button).onClick = go => {
				if (index == 1)
				{
					RechargeManager.instance.BuyYueka ();
				}
				else
				{
					RechargeManager.instance.BuyNianKa ();
				}
			};
		}
		else
		{

			Debug.LogError("reward_state:  " + info.reward_state);

			// reward_state 0 or 3 leaves the card in the disabled reset state with no reward
			// shown.
			if(info.reward_state == 0)
			{
				return;
			}
			if(info.reward_state == 3)
			{
				return;
			}

			btnText.text = "领   取";;
			CurrencyParam parm = CurrencyParam.Create(info.reward_type, info.reward_num);
			currency.Init(parm);
			awardZone.SetActive (true);
			// State 2 shows the reward under the tomorrow label with the button still disabled;
			// any other state enables claiming through GetCardAward and uses the today label.
			if(info.reward_state == 2)
			{
				labelDate.text = "明日:";
			}
			else
			{
				button.isEnabled = true;
				Pool.GetComponent<UIEventListener>(button).onClick = go => {

					RechargeManager.instance.GetCardAward(index);
				};
				labelDate.text = "今日:";
			}
		}
	}

	void UpdateYueKa()
	{
		UpdateKa (1, btnYue, yueInfoDesc, yueRemainTime, btnYueText, awardYueZone, yueCurrency, yueDate);

        GetCardShine(1);
    }

    void UpdateNianKa()
	{
		UpdateKa (2, btnNian, nianInfoDesc, nianRemainTime, btnNianText, awardNianZone, nianCurrency, nianDate);

        GetCardShine(2);
    }

    //月年卡蜡烛效果控制
    void GetCardShine(int nIndex)
    {
        // Each index drives only its own highlight, and indexes other than 1 and 2 change nothing.
        if (NewActivityManager.instance.GetCardShine(nIndex))
        {
            if (nIndex == 1)
            {
                yueShine.SetActive(true);
            }
            if (nIndex == 2)
            {
                nianShine.SetActive(true);
            }
        }
        else
        {
            if (nIndex == 1)
            {
                yueShine.SetActive(false);
            }
            if (nIndex == 2)
            {
                nianShine.SetActive(false);
            }
        }
    }
}
