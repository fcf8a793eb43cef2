/*
 * Shows one sign-in reward: the first item's icon and count, plus the number of sign-ins needed.
 * When clicked, it sends a claim notification carrying that number.
 */
using UnityEngine;
using Config;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;

public class JiangLiBT : MonoBehaviour
{
    public UILabel itemNum;
    public UISprite itemUi;
    public UILabel qiaoDaoNum;
    public UIImageButton nBt;
    public SignTemplate mSignTemplate;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        //领取功能实现
        if (mSignTemplate == null)
            return;
        PlayerSignAwardReq req = new PlayerSignAwardReq();
        // The template index is sent as a byte, so values above 255 wrap.
        req.day_count = (byte)mSignTemplate.index;
        Facade.Instance.SendNotification(RewardCommand.NAME, req, "REWARD_LINJIANG");
    }

    public void setBtType(int type)
    {
        if (type == 1)
        {
            if (mSignTemplate != null)
            {
                // Enabled unless the reward manager reports this index as already claimed; with no
                // template the button is left as it was.
                nBt.isEnabled = !(ManagerTemplate<RewardManager>.instance.isLinQuJianPin(mSignTemplate.index));
            }
        }
        else
        {
            // Any type other than 1 hides the button.
            nBt.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 当天签到奖励
    /// </summary>
    /// <param name="template"></param>
    public void setInfo(SignTemplate template)
    {
        // Stored even when null, so a cleared row ignores clicks.
        mSignTemplate = template;

        if (template == null)
            return;
        Goodscfg cfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(template.item[0].type);
        itemUi.spriteName = cfg.icon;
        itemNum.text = template.item[0].num.ToString();
        qiaoDaoNum.text = "签到" + template.index + "次可领取";
    }

    public void clear()
    {
    }
}
