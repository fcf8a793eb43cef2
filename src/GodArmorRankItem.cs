/*
 * Shows one reward row of a time-limited activity. SetInfo stores the config and the server status
 * and fills reward slots with the goods that match the player's career and sex. It then sets the
 * claim button from the status and shows either a progress bar or a plain description, depending
 * on the activity's isProcessBar setting. Clicking claims only in status 1 and disables the button
 * until a later SetInfo.
 */
using System.Collections.Generic;
using Config;
using NetProtocol;
using UnityEngine;

public class GodArmorRankItem : MonoBehaviour
{
	//内容
	public UILabel desc;
    public UILabel proDesc;
	//领取按钮
	public UIButton getRewardBtn;
    public GameObject icopos;

    public UISlider nSlider;
    public UILabel nProcesstxt;
    public UISprite nisOverSp;

    private TimeActivityRewardData _cfginfo = null;
    private TimeActivityReward _respinfo = null;
	private List<CommonItemSlot> nRewardsGood = new List<CommonItemSlot>();
    private int _act_id;

	private void Start()
	{
		Pool.GetComponent<UIEventListener>(getRewardBtn).onClick = GetRewardBtn;
	}

	private void GetRewardBtn(GameObject go)
	{
		if (_cfginfo != null)
		{
            // Only status 1 sends a claim, and the button is disabled first so repeated clicks
            // send nothing more.
            if (_respinfo.status == 1)
            {
                getRewardBtn.isEnabled = false;

                NewActivityManager.instance.GetGuildBossActRewardReq(_act_id, _cfginfo.id);
            }
		}
	}

	public void SetInfo(TimeActivityRewardData cfg, TimeActivityReward resp,int process_all,int act_id)
	{
		_cfginfo = cfg;
        _act_id = act_id;
        _respinfo = resp;
        int nShow = 0;

		for (int i = 0; i < cfg.rewardGoods.Count; i++)
		{
            Goodscfg g_data = ItemManager.instance.GetGoodsCfg(cfg.rewardGoods[i].goodsId);
            // A career or sex of 0 matches every player.
            if (g_data != null && (g_data.career == PlayerManager.me.career ||
                g_data.career == 0 ))
            {
                if (g_data.sex == PlayerManager.me.sex || 
                    g_data.sex == 0)
                {
                    CommonItemSlot cis = null;
                    // Slots are reused by shown index, and new ones are laid out 120 units apart
                    // along x, e.g. the third shown slot sits 240 to the right of icopos.
                    if (nRewardsGood.Count <= nShow)
                    {
                        Vector3 a = icopos.transform.localPosition;
                        a.x += (nShow * 120);
                        cis = UIManager.instance.createItemSlot(icopos, UIManager.ObjectType.OT_ITEM);
                        cis.gameObject.transform.localPosition = a;
                        cis.gameObject.transform.parent = icopos.transform;
                        cis.gameObject.transform.localScale = icopos.transform.localScale;
                        nRewardsGood.Add(cis);
                    }
                    else
                    {
                        cis = nRewardsGood[nShow];
                    }
                    nRewardsGood[nShow].UpdateSlotWithNum(cfg.rewardGoods[i].goodsId, Vector3.zero, cfg.rewardGoods[i].number, nRewardsGood[nShow].txtItemName, true);
                    nRewardsGood[nShow].border.gameObject.SetActive(true);
                    nRewardsGood[nShow].gameObject.SetActive(true);
                    nShow++;
                }
            }
		}

        string sGray = string.Empty;

        // Status 0 and 2 disable the button, and any other status enables it and colors the
        // progress text green.
        if (_respinfo.status == 0 || _respinfo.status == 2)
		{
            getRewardBtn.isEnabled = false;
		}
		else
		{
            getRewardBtn.isEnabled = true;
            sGray = "[00ff00]";
		}

        // Status 2 relabels the button as already claimed.
        if (_respinfo.status == 2)
        {
            getRewardBtn.SetButtonLabel("已领取", true);
            sGray = "[00ff00]";
            getRewardBtn.gameObject.SetActive(true);
        }
        else
        {
            nisOverSp.gameObject.SetActive(false);
            getRewardBtn.gameObject.SetActive(true);
        }
        
        if (checkShowProcess(act_id))
        {
            desc.gameObject.SetActive(false);
            proDesc.gameObject.SetActive(true);
            proDesc.text = cfg.desc;
            int _all = process_all;
            // The target is parsed from the first condition's string value, and int.Parse throws
            // if that is not a number. Progress is clamped to the target, e.g. target 10 with
            // progress 15 shows "( 10/10 )" and a full slider.
            int _cfg = int.Parse(cfg.conditions[0].value);
            if (_all > _cfg)
            {
                _all = _cfg;
            }

            nSlider.value = _all * 1f / _cfg;
            // [-] closes the color tag opened by sGray, and with sGray empty the text keeps its
            // default color.
            nProcesstxt.text = sGray + "( " + _all.ToString() + "/" + _cfg.ToString() + " )[-]";
        }
        else
        {
            desc.gameObject.SetActive(true);
            proDesc.gameObject.SetActive(false);
            desc.text = cfg.desc;
            nSlider.gameObject.SetActive(false);
            nProcesstxt.gameObject.SetActive(false);
        }
	}
    
    private bool checkShowProcess(int actId)
    {
        Config.CfgActivityActivityData cfg = NewActivityManager.instance.GetTimeActConfigByID(actId);
        // An isProcessBar value of 1 selects the progress-bar layout.
        if (1 == cfg.isProcessBar)
        {
            return true;
        }
            
        return false;
    }
}
