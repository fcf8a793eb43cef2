/*
 * Shows the two guild donation options, one paid in bind coin and one in gold, with their costs,
 * rewards, remaining counts and the player's balances. OnEnable fills the cost and reward labels
 * once from the GuildManager donation configs. Update refreshes balances and remaining counts
 * every frame. The click handlers check the remaining count and then the balance before posting
 * GUILD_DONATE to GuildCommand with a DonateOBJ payload.
 */
using System;
using UnityEngine;
using PureMVC.Patterns;
using PrireLin.Managers;
using NetProtocol;

public class DonateButtonGroup : MonoBehaviour
{
    public UILabel txtMyDonate;

    public UILabel txtRemainCoinCount;

    public UILabel txtRemainMineCount;

    public UILabel txtCoinCost;

    public UILabel txtMineCost;

    public UILabel txtDonateCoinMyGet;

    public UILabel txtDonateCoinGuildGet;

    public UILabel txtDonateStoneGuildGet;

    public UILabel txtDonateSteonMyGet;

    public UILabel txtRemainBindCoin;
    public UILabel txtRemainGold;

    int lastGuildContribution = -1;

    public UIButton BtnKuanShi;
    public UIButton BtnJinbi;
	void Start ()
    {
        Pool.GetComponent<UIEventListener>(BtnKuanShi).onClick = OnClickKuanShi;
        Pool.GetComponent<UIEventListener>(BtnJinbi).onClick = OnClickJinBi;
	}

    void OnEnable()
    {
        Config.GuildDonate coinDonate = ManagerTemplate<GuildManager>.instance.GetGuildDonateConfig((int)GuildDonateType.COIN);
        int coin_cost = coinDonate.donateCurrency[0].value;

        // The NGUI [ff0000] tag turns the cost red when bind coin is below the configured cost;
        // for example, cost 100000 with 80000 bind coin shows a red 100000.
        txtCoinCost.text = PlayerManager.me.bind_coin < coin_cost ? "[ff0000]" + coin_cost : coin_cost.ToString();

        SetTxtValue(txtDonateCoinMyGet, "[00ff00]+" + coinDonate.personRewardCurrency[0].value);
        SetTxtValue(txtDonateCoinGuildGet, "[00ff00]+" + coinDonate.guildRewardCurrency[0].value);

        Config.GuildDonate stoneDonate = ManagerTemplate<GuildManager>.instance.GetGuildDonateConfig((int)GuildDonateType.STONE);
        // The stone option's cost is fixed at 10 and compared with gold, the same threshold
        // OnClickKuanShi checks.
        txtMineCost.text = PlayerManager.me.gold < 10 ? "[ff0000]10" : "10";
        SetTxtValue(txtDonateSteonMyGet, "[00ff00]+" + stoneDonate.personRewardCurrency[0].value);
        SetTxtValue(txtDonateStoneGuildGet, "[00ff00]+" + stoneDonate.guildRewardCurrency[0].value);
    }

    void Update()
    {
        // Until the guild member info exists, nothing is refreshed and the labels keep their
        // previous text.
        if(ManagerTemplate<GuildManager>.instance.memberInfo == null)
        {
            return;
        }
        lastGuildContribution = ManagerTemplate<GuildManager>.instance.memberInfo.donate;        
        txtMyDonate.text = PlayerManager.me.donate.ToString();
        txtRemainBindCoin.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.bind_coin);
        txtRemainGold.text = SimpleCalculator.FormatNum_Tenthousand(PlayerManager.me.gold);
        // Entries whose index is COIN go to the coin label, and every other index is written to
        // the mine label.
        foreach (DonateCountInfo info in ManagerTemplate<GuildManager>.instance.memberInfo.donate_count)
        {
            if (info.index == (int)GuildDonateType.COIN)
            {
                txtRemainCoinCount.text = "剩余捐献次数：[00ff00]" + info.remaincount;
            }
            else
            {
                txtRemainMineCount.text = "剩余捐献次数：[00ff00]" + info.remaincount;
            }                
        }      
    }
    private void SetTxtValue(UILabel label, string value)
    {
        // Keeps the text before the first ':' or '[' and appends the new value, so repeated
        // OnEnable calls replace the old colored number rather than stacking; for example,
        // "Reward[00ff00]+5" with "[00ff00]+8" becomes "Reward[00ff00]+8".
        string[] commons = label.text.Split(new char[]{':', '['});
        label.text = commons[0] + value;
    }

    void OnClickJinBi(GameObject go)
    {
        DonateCountInfo data = ManagerTemplate<GuildManager>.instance.GetDonateCountData("coin");
        // The remaining count is checked before the balance, so a player with no donations left
        // gets the count tip even when they could afford another.
        if(data.remaincount <= 0)
        {
            TipsManager.ShowOTTip("less_donate_count");
            return;
        }
        // The coin donation requires at least 100000 bind coin, and both options pass a count of 0
        // in DonateOBJ.
        if(PlayerManager.me.bind_coin >= 100000)
        {
            Facade.Instance.SendNotification(GuildCommand.NAME, new DonateOBJ((int)GuildDonateType.COIN, 0), "GUILD_DONATE");
        }
        else
        {
            TipsManager.ShowTip(260);
        }
        
    }

    void OnClickKuanShi(GameObject go)
    {
        DonateCountInfo data = ManagerTemplate<GuildManager>.instance.GetDonateCountData("stone");
        if (data.remaincount <= 0)
        {
            TipsManager.ShowOTTip("less_donate_count");
            return;
        }
        if(PlayerManager.me.gold >= 10)
        {
            Facade.Instance.SendNotification(GuildCommand.NAME, new DonateOBJ((int)GuildDonateType.STONE, 0), "GUILD_DONATE");
        }
        else
        {
            TipsManager.ShowTip(232);
        }
        
    }    
}

public class DonateOBJ
{
    public int type;
    public int count;

    public DonateOBJ(int dtype, int dcount)
    {
        type = dtype;
        count = dcount;
    }
}
