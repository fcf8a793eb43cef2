/*
 * Fills one challenge entry button from a DungeonChallengecfg: background texture, title, required
 * level, remaining count and description. DungeonOpenView calls SetInfo once and calls updateInfo
 * again each time the view is enabled. Unlock state comes from PlayerManager.CheckOwnFunction with
 * the config's funcId, and it decides what the count, description and background tint show.
 */
using UnityEngine;
using System;
using PelriZo;
using Config;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using NetProtocol;
using JaldeLio.Manager;
using Object = UnityEngine.Object;

/// <summary>
/// 限时挑战入口按钮
/// </summary>
public class DungeonOpenBtn : MonoBehaviour
{
    /// <summary>
    /// 标题
    /// </summary>
    public UILabel txtTitle;
    /// <summary>
    /// 开放等级
    /// </summary>
    public UILabel txtLimitLevel;
    /// <summary>
    /// 次数
    /// </summary>
    public UILabel txtCount;
    public UITable tableTitle;
    /// <summary>
    /// 背景图
    /// </summary>
    public UITexture texBG;
    /// <summary>
    /// 描述
    /// </summary>
    public UILabel txtDesc;
    /// <summary>
    /// Set by SetInfo, which must run before updateInfo or getCfgData.
    /// </summary>
    private DungeonChallengecfg curCfg;

    public void SetInfo(DungeonChallengecfg cfg)
    {
        curCfg = cfg;
        texBG.mainTexture = Pool.GetPrefab(ResConfig.DUNGEON_CHALLENGE_BG + cfg.res1) as Texture;
        txtTitle.text = cfg.funcName;
        updateInfo();
    }

    public DungeonChallengecfg getCfgData()
    {
        return curCfg;
    }

    public void updateInfo()
    {
        // The level shows green only when the player's level is strictly above limitLevel; level
        // 30 with limit 30 stays red.
        string color = (PlayerManager.me.lv > curCfg.limitLevel ? "[20ff00]" : "[ff0000]");
        txtLimitLevel.text = color + "(" + curCfg.limitLevel.ToString() + "级)[-]";
        // A locked entry shows "0" and the count label is hidden; an unlocked one shows the
        // remaining count for its funcId.
        txtCount.text = (isMatchLimit() ? ManagerTemplate<DungeonManager>.instance.getDungeonChallengeCountByType(curCfg.funcId).ToString() : "0");
        txtCount.gameObject.SetActive(isMatchLimit());
        txtDesc.text = (isMatchLimit() ? "参与次数：" : curCfg.limitDesc);
        tableTitle.Reposition();
        if (isMatchLimit())
        {
            texBG.color = Color.white;
        }
        else
        {
            // A locked entry gets a black tint on its background.
            texBG.color = Color.black;
        }
    }

    private bool isMatchLimit()
    {
        return ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(curCfg.funcId);
    }
}
