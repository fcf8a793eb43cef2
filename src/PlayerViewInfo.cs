/*
 * Keeps the last-seen values of a player's level, currencies, experience, stamina and point
 * totals, and turns each change into a floating tip or a level-up effect. InitTipsInfo sets the
 * baseline first. Each UpdateViewInfo then compares the current PlayerVO fields with it, shows the
 * tips and stores the new values, so the next call reports only fresh changes. The Is...Change
 * properties use the same compare-then-store pattern: reading one consumes the change, and a
 * second read returns false until the value moves again.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using NetProtocol;
using Config;
using PrireLin.Managers;

public class PlayerViewInfo
{
    private string LastGuildName = string.Empty;//上次宗派名字
    private int LastLevel;//上次等级
    private int LastBindCoin;//上次绑银
    private int LastCoin;//上次银两
    private int LastGold;//上次元宝
    private int LastBindGold;//上次绑定元宝
    private long LastExp;  //上次经验值
    private int LastSta;//上次体力值
    private int Lasthonor;
    private int Lastdonate; //上次贡献值
    private int Last_clash_point;//上次战场积分
    private int Last_dungeon_boss_point; //上次秘境BOSS积分

    private int LastLv;//上次等级
    /// <summary>
    /// Experience needed at the previous level; used to count a gain that crosses a level boundary.
    /// </summary>
    private long LastExpLife;//升级后上次升级所需经验值
    public PlayerVO playerVO;
    private long LastTeamId;

    private int LastVip; //上一次VIP等级
    private int LastPKValue;//上一次pk值

    //初始化提示信息
    public void InitTipsInfo(PlayerVO vo)
    {
        playerVO = vo;
        LastLevel = playerVO.level;
        LastBindCoin = playerVO.bindCoin;
        LastBindGold = playerVO.bindGold;
        LastCoin = playerVO.coin;
        LastGold = playerVO.gold;
        LastExp = playerVO.exp;
        LastLv = playerVO.level;
        LastSta = playerVO.sta;
        Last_clash_point = playerVO.playerInfo.clash_point; //初始化战场积分
        Last_dungeon_boss_point = playerVO.playerInfo.dungeon_boss_point; //初始化秘境BOSS积分
        // The guild, team, VIP and PK baselines are not set here, so the first read of each change
        // property compares against the field's default.
        LastExpLife = playerVO.playerInfo.max_exp;
    }
    //保存视图对应数据
    public void UpdateViewInfo()
    {
        if (playerVO == null)
        {
            return;
        }
        UpdatePlayerLevel();
        UpdateMoney();
        UpdateExp();
        UpdateSta();
        UpdateOther();
    }

    private void UpdateOther()
    {
        // Only increases produce a tip; a decrease just moves the baseline.
        if (Lasthonor < playerVO.playerInfo.honor)//荣誉
        {
            int value = playerVO.playerInfo.honor - Lasthonor;
            ShowTips(1071, FormatNum(value));
        }
        Lasthonor = playerVO.playerInfo.honor;

        if (Lastdonate < playerVO.playerInfo.donate) //贡献
        {
            int value = playerVO.playerInfo.donate - Lastdonate;
            ShowTips(1072, FormatNum(value));
        }
        Lastdonate = playerVO.playerInfo.donate;

        if (Last_clash_point < playerVO.playerInfo.clash_point) //战场积分
        {
            int value = playerVO.playerInfo.clash_point - Last_clash_point;
            ShowTips(1074, FormatNum(value));
        }
        Last_clash_point = playerVO.playerInfo.clash_point;

        if (Last_dungeon_boss_point < playerVO.playerInfo.dungeon_boss_point) //秘境BOSS积分
        {
            int value = playerVO.playerInfo.dungeon_boss_point - Last_dungeon_boss_point;
            ShowTips(1075, FormatNum(value));
        }
        Last_dungeon_boss_point = playerVO.playerInfo.dungeon_boss_point;
    }

    private void UpdateMoney()
    {
        // The call order sets the order in which the money tips appear.
        UpdateBindCoin();
        UpdateBindGold();
        UpdateCoin();
        UpdateGold();
    }
    private void UpdateGold()
    {
        CommonMoneyTips(playerVO.gold - LastGold, 107, 1013);
        LastGold = playerVO.gold;
    }
    private void UpdateBindCoin()
    {
        CommonMoneyTips(playerVO.bindCoin - LastBindCoin, 105, 1011);
        LastBindCoin = playerVO.bindCoin;
    }
    private void UpdateBindGold()
    {
        CommonMoneyTips(playerVO.bindGold - LastBindGold, 106, 1012);
        LastBindGold = playerVO.bindGold;
    }
    private void UpdateCoin()
    {
        CommonMoneyTips(playerVO.coin - LastCoin, 107, 1014);
        LastCoin = playerVO.coin;
    }
    //货币增减外部提示
    private void CommonMoneyTips(long delta, int tipsSuc, int tipsFail)
    {
        // A zero delta shows nothing. A negative delta is turned positive and uses the loss ID,
        // and a loss ID of -1 shows nothing; for example, stamina falling from 50 to 30 gives a
        // delta of -20 and no tip.
        if (delta == 0)
        {
            return;
        }
        int tipsID = tipsSuc;
        if (delta < 0)
        {
            delta = -delta;
            tipsID = tipsFail;
        }
        if(tipsID != -1)
        {
            ShowTips(tipsID, FormatNum(delta));
        }

    }
    private void UpdateSta()
    {
        CommonMoneyTips(playerVO.sta - LastSta, 1002002, -1);
        LastSta = playerVO.sta;
    }

    private string FormatNum(long num)
    {
        // 25000 becomes "2.5万", while 9999 stays "9999".
        if (num >= 10000)
        {
            return ((num / 10000f).ToString("#0.0") + "万");
        }
        return num.ToString();
    }
    private void UpdateExp()
    {
        if(LastLv != playerVO.level)
        {
            // After a level change the gain is the rest of the old level plus the new experience:
            // LastExp 900, LastExpLife 1000 and exp 50 give 50 + 1000 - 900 = 150.
            CommonMoneyTips((int)(playerVO.exp + LastExpLife - LastExp), 104, -1);
        }
        else
        {
            CommonMoneyTips(playerVO.exp - LastExp, 104, -1);
        }
        // Stored after the comparison so the next level change uses this level's requirement.
        LastExpLife = playerVO.playerInfo.max_exp;
        LastLv = playerVO.level;
        LastExp = playerVO.exp;  //经验变化提示
    }
    //显示金钱变化
    private void ShowTips(int tipsID, string num)
    {
        TipsResp tips = TipsManager.CreateResp();
        tips.tips_id = tipsID;
        // The formatted number is the tip's only text argument.
        tips.text_list = new string[] { num.ToString() };
        TipsManager.ShowTip(tips);
    }
    //等级提升特效
    private void UpdatePlayerLevel()
    {
        // A LastLevel of 0 means there is no baseline yet, so no effect plays.
        if (LastLevel != 0 && LastLevel != playerVO.level)
        {
            PrireLin.ZALMERIOBaseEngine.AddTickObject(new LevelUpEffectAction(playerVO.playerView, playerVO.playerID));
            //放到这里面去通知 不必做小地图进行监听了。
            if (playerVO.playerID == PlayerManager.me.id)
            {
                // The level-up event is sent only for the local player.
                EventManager.instance.DispatchEvent(PlayerManager.instance, "PLAYER_LEVEL_UP");
            }
        }
        LastLevel = playerVO.level;
    }

    #region view update check

    //宗派
    public bool IsGuildNameChange
    {
        get
        {
            bool changed = false;
            if (LastGuildName != playerVO.guildName)
            {
                changed = true;
            }
            LastGuildName = playerVO.guildName;

            return changed;
        }
    }

    //队伍
    public bool IsTeamChange
    {
        get
        {
            bool changed = false;
            // This also counts as a change whenever the player's team differs from the local
            // player's team, so for such a player every read returns true.
            if (LastTeamId != playerVO.playerInfo.team_id || (playerVO.playerInfo.team_id != PlayerManager.me.team_id))
            {
                changed = true;
            }
            LastTeamId = playerVO.playerInfo.team_id;
            return changed;
        }
    }

    //vip
    public bool IsVipChange
    {
        get
        {
            bool changed = false;
            if (LastVip != playerVO.playerInfo.vip)
            {
                changed = true;
            }
            LastVip = playerVO.playerInfo.vip;
            return changed;
        }
    }

    //pk负值
    public bool IsPKValueChange
    {
        get
        {
            bool changed = false;
            if (LastPKValue != playerVO.playerInfo.pk_value)
            {
                changed = true;
            }
            LastPKValue = playerVO.playerInfo.pk_value;
            return changed;
        }
    }

    #endregion
}
