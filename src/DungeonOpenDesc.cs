/*
 * Shows the details of the selected challenge: description text, a second background texture and a
 * row of reward icons, plus the button that enters the challenge. DungeonOpenView calls SetInfo
 * whenever the selected entry changes. The click handler reads the config stored there and opens
 * the configured panel only when the function is unlocked and uses remain.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PelriZo;
using Config;
using JaldeLio;
using JaldeLio.Table;
using Game.UI;
using NetProtocol;
using JaldeLio.Manager;
using Object = UnityEngine.Object;

/// <summary>
/// 副本描述
/// </summary>
public class DungeonOpenDesc : MonoBehaviour
{
    public UILabel txtDungeonDesc;
    public UIButton btnGoto;
    public UITexture texBg;
    public UIGrid gridItemsParent;
    private DungeonChallengecfg curDungeonChallengeCfg;

    private List<CommonItemSlot> mCommonItemSlotList = new List<CommonItemSlot>();
    void Start()
    {
        Pool.GetComponent<UIEventListener>(btnGoto).onClick = OnClickGotoButton;
    }

    void OnClickGotoButton(GameObject go)
    {
        if (ManagerTemplate<PlayerManager>.instance.CheckOwnFunction(curDungeonChallengeCfg.funcId))
        {
            if (ManagerTemplate<DungeonManager>.instance.getDungeonChallengeCountByType(curDungeonChallengeCfg.funcId) > 0)
            {
                ManagerTemplate<UIManager>.instance.ShowUIPanel(
                    curDungeonChallengeCfg.pathUrl.ui, 
                    true,
                    curDungeonChallengeCfg.pathUrl.funx
                    );
            }
            else
            {
                // The no-uses case and the locked case show the same limitDesc tip.
                TipsManager.ShowTip(curDungeonChallengeCfg.limitDesc);
            }
        }
        else
        {
            TipsManager.ShowTip(curDungeonChallengeCfg.limitDesc);
        }

    }

    public void SetInfo(DungeonChallengecfg cfg)
    {
        txtDungeonDesc.text = cfg.desc;
        curDungeonChallengeCfg = cfg;
        texBg.mainTexture = Pool.GetPrefab(ResConfig.DUNGEON_CHALLENGE_BG + cfg.res2) as Texture;

        // All pooled slots are hidden first, so a config with fewer rewards clears the icons left
        // by the previous one.
        for (int i = 0; i < mCommonItemSlotList.Count; i++) mCommonItemSlotList[i].gameObject.SetActive(false);

        int addnumb = 0;
        for (int i = 0; i < cfg.rewards.Count; i++)
        {
            Goodscfg gs = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(cfg.rewards[i].type);
            if (gs == null) continue;
            // A reward passes when its career and sex match the player or are 0, and at most six
            // pass. Once six are shown, the rest are skipped.
            if ((gs.career == PlayerManager.me.career || gs.career == 0) && (gs.sex == PlayerManager.me.sex || gs.sex == 0) && addnumb < 6)
            {

            }
            else
            {
                continue;
            }
            CommonItemSlot slot = null;
            if (addnumb >= mCommonItemSlotList.Count)
            {
                // New slots are created as children of the grid and kept for reuse; Reposition at
                // the end lays out the shown ones.
                slot = (CommonItemSlot)ManagerTemplate<UIManager>.instance.CreateUIView(UIManager.ObjectType.OT_ITEM, gridItemsParent.gameObject);
                mCommonItemSlotList.Add(slot);
            }
            else
            {
                slot = mCommonItemSlotList[addnumb];
            }
            slot.gameObject.SetActive(true);
            // The slot gets the goods id from the looked-up config and the count from the reward
            // entry.
            slot.UpdateCommonItemSlot(gs.id, cfg.rewards[i].num);
            addnumb++;
        }
        gridItemsParent.Reposition();
    }
}
