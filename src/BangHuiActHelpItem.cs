/*
 * Fills one reward row of the guild activity panel from a reward config and the player's task
 * state. Reward items are filtered to the player's career and sex and shown in reusable item
 * slots. The claim button, completed sprite and progress bar all follow p_state and the task's
 * progress. Clicking the button sends a claim request only while p_state is 1.
 */
using UnityEngine;
using System.Collections.Generic;
using PrireLin.Managers;
using NetProtocol;
using Config;


public class BangHuiActHelpItem : MonoBehaviour
{
    public GameObject icopos;
    public UILabel nDesRewardtxt;
    public UIButton nGetRewardBt;
    public UISlider nSlider;
    public UILabel nProcesstxt;
    public UISprite nisOverSp;
    public UILabel nBangHuiLable;

    TimeActivityRewardData _cfginfo;
    ActInfo _respinfo;
    /// <summary>
    /// Slots are created on demand and kept; slots past the current reward count are hidden, not
    /// destroyed.
    /// </summary>
    List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();

    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGetRewardBt).onClick = GetRewardBt;
    }

    void GetRewardBt(GameObject go)
    {
        // Only state 1 can be claimed. The button is disabled at once so repeat clicks send
        // nothing more until a later SetInfo enables it again.
        if (_cfginfo != null && this._respinfo.p_state == 1)
        {
            this.nGetRewardBt.isEnabled = false;

            TeamworkRewardReq resp = new TeamworkRewardReq();

            // The request carries the id as a byte.
            resp.id = (byte)this._respinfo.id;
            ProtocolManager.instance.SendMessage((int)MsgID.TeamworkRewardMsgID, resp);
        }
    }

    /// <summary>
    /// Must run before any click, since GetRewardBt reads the config and state stored here.
    /// </summary>
    public void SetInfo(TimeActivityRewardData cfg,ActInfo resp)
    {
        _cfginfo = cfg;
        _respinfo = resp;
        nDesRewardtxt.text = cfg.desc;

        nBangHuiLable.text = string.Empty;

        int rewardcount = 0;
        for (int j = 0; j < cfg.rewardGoods.Count; j++)
        {
            Goodscfg goods = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.rewardGoods[j].goodsId);
            if (goods != null)
            {
                // Career or sex 0 means the item is shown to any player; other values must match
                // the player exactly.
                if (goods.career == PlayerManager.me.career || goods.career == 0)
                {
                    if (goods.sex == PlayerManager.me.sex || goods.sex == 0)
                    {
                        CommonItemSlot slot = null;
                        // rewardcount counts only the items shown, so filtered-out goods leave no
                        // gap: the slots sit 120 units apart on x.
                        if (nRewardsGood.Count <= rewardcount)
                        {
                            Vector3 rewardpos = icopos.transform.localPosition;
                            rewardpos.x = rewardpos.x + rewardcount * 120;
                            slot = ManagerTemplate<UIManager>.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                            slot.gameObject.transform.localPosition = rewardpos;
                            nRewardsGood.Add(slot);
                        }
                        else
                        {
                            slot = nRewardsGood[rewardcount];
                        }
                        nRewardsGood[rewardcount].UpdateSlotWithNum(cfg.rewardGoods[j].goodsId, Vector3.zero, cfg.rewardGoods[j].number, nRewardsGood[rewardcount].txtItemName, true);
                        nRewardsGood[rewardcount].border.gameObject.SetActive(true);
                        nRewardsGood[rewardcount].gameObject.SetActive(true);
                        rewardcount++;
                    }
                }
            }
        }
        // Hides slots left over from a row that earlier showed more rewards.
        for (int k = rewardcount; k < nRewardsGood.Count; k++)
        {
            nRewardsGood[k].gameObject.SetActive(false);
        }
        string color = string.Empty;
        // State 1 enables the button and turns the progress text green; states 0 and 2 disable it.
        if (this._respinfo.p_state==0 || this._respinfo.p_state==2)
        {
            this.nGetRewardBt.isEnabled = false;
        }
        else
        {
            this.nGetRewardBt.isEnabled = true;
            color = "[00ff00]";
        }
        // State 2 replaces the button with the completed sprite and also uses green text.
        if (this._respinfo.p_state == 2)
        {
            color = "[00ff00]";
            nisOverSp.gameObject.SetActive(true);
            nGetRewardBt.gameObject.SetActive(false);
        }
        else
        {
            nisOverSp.gameObject.SetActive(false);
            nGetRewardBt.gameObject.SetActive(true);
        }

        int sliderValue = resp.progress;
        // The goal is the first condition's value parsed as an integer; a value that is not an
        // integer makes int.Parse throw.
        int sliderMaxValue = int.Parse(cfg.conditions[0].value);
        if (sliderValue > sliderMaxValue)
        {
            sliderValue = sliderMaxValue;
        }

        // Progress is clamped to the goal, so progress 15 against a goal of 10 shows a full bar
        // and "( 10/10 )".
        nSlider.value = sliderValue / (float)sliderMaxValue;
        nProcesstxt.text = color + "( " + sliderValue + "/" + sliderMaxValue + " )[-]";
    }
}
