using UnityEngine;
using Config;
using NetProtocol;
using PrireLin.Managers;
using PureMVC.Patterns;

/// <summary>
/// Weekly sign-in panel (UI/Prefab/Reward/WeekTakePanel): it asks for the sign state (13061) when it
/// opens, and RewardManager calls UpdateTianData when the state arrives; it shows the days signed
/// this week. A button per day of the week (Monday first, day_of_week 1..7): today's signs in
/// (REWARD_QIANDAO), an earlier unsigned day is signed late (REWARD_BUQIAN); a signed or later day
/// takes no press. The accumulated sign-in awards (JiangLiBT, the SignDataTbl rows of
/// SIGN_AWARD_TYPE_ACCUMULATE, index the count of days) take their reward once that many days are
/// signed. The gift code (CDK) is sent as typed (REWARD_CDK). The secretary page (MiShuPanel, whose
/// buttons go to a function and close this panel) lists the SecretaryDataTbl rows of a type.
/// </summary>
public class WeekTakePanel : Panel
{
    public UILabel txtDays;
    public UIButton[] btnDays;
    public JiangLiBT[] awards;
    public UIInput inputCdk;
    public UIButton btnCdk;
    public MiShuPanel miShu;

    protected override void _FirstInit()
    {
        for (int i = 0; i < btnDays.Length; i++)
        {
            byte day = (byte)(i + 1);
            Pool.GetComponent<UIEventListener>(btnDays[i]).onClick = go => OnClickDay(day);
        }
        Pool.GetComponent<UIEventListener>(btnCdk).onClick = OnClickCdk;
    }

    protected override void _Init()
    {
        int n = 0;
        for (int i = 1; i <= 7 && n < awards.Length; i++)
        {
            SignTemplate template = ManagerTemplate<RewardManager>.instance.getTemplate(ConfigGroup.SIGN_AWARD_TYPE_ACCUMULATE, i);
            if (template != null)
                awards[n++].setInfo(template);
        }
        ProtocolManager.instance.SendMessage(13061, new PlayerSignStateReq());
    }

    /// <summary>
    /// Today by the server's clock: 1 Monday .. 7 Sunday, as day_of_week and signed_days count.
    /// </summary>
    int Today()
    {
        int index = (int)TimeManager.GetTime(ManagerTemplate<TimeManager>.instance.CurServerTimeSec().ToString()).DayOfWeek;
        return index == 0 ? 7 : index;
    }

    /// <summary>
    /// "page#type", as RoleInfoView opens it ("1#2"): the secretary page shows that type.
    /// </summary>
    public override void _FunPanel(string funType)
    {
        string[] strs = funType.Split('#');
        miShu.SetType(int.Parse(strs[strs.Length - 1]));
    }

    void OnClickDay(byte day)
    {
        if (day == Today())
        {
            Facade.Instance.SendNotification(RewardCommand.NAME, null, RewardNotes.REWARD_QIANDAO);
            return;
        }
        PlayerSignPastReq req = new PlayerSignPastReq();
        req.day_of_week = day;
        Facade.Instance.SendNotification(RewardCommand.NAME, req, RewardNotes.REWARD_BUQIAN);
    }

    void OnClickCdk(GameObject go)
    {
        if (string.IsNullOrEmpty(inputCdk.value))
        {
            TipsManager.ShowTip("请输入激活码");
            return;
        }
        PlayerCdkeyReq req = new PlayerCdkeyReq();
        req.cdk = inputCdk.value;
        Facade.Instance.SendNotification(RewardCommand.NAME, req, RewardNotes.REWARD_CDK);
    }

    public void UpdateTianData()
    {
        int days = ManagerTemplate<RewardManager>.instance.getQianDaoTianShu();
        txtDays.text = days.ToString();
        int today = Today();
        for (int i = 0; i < btnDays.Length; i++)
            btnDays[i].isEnabled = i + 1 <= today && !ManagerTemplate<RewardManager>.instance.isHasQian(i + 1);
        for (int i = 0; i < awards.Length; i++)
        {
            if (awards[i].mSignTemplate == null)
                continue;
            awards[i].setBtType(1);
            awards[i].nBt.isEnabled = awards[i].nBt.isEnabled && days >= awards[i].mSignTemplate.index;
        }
    }
}
