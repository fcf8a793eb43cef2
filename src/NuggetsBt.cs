/*
 * One node on the nugget road: type 0 is a monster shown as a texture, type 1 is a reward box
 * shown as a sprite. setInfo stores the config row, type and state and styles the node. A monster
 * is greyed out and disabled when it is not current. A box picks its sprite from iconPathList by
 * its box config and state. OnClick forwards every permitted click to the parent NuggetsPanel. For
 * a claimable box with room in the backpack, it also switches the sprite to the claimed look at
 * once.
 */
using PrireLin.Extensions;
using System;
using System.Collections.Generic;
using UnityEngine;

public class NuggetsBt : MonoBehaviour
{
    public UITexture nUiTex;
    public UISprite effect;
    public UISprite nBox;
    private int mType;

    private bool mIsCanClick = true;

    private Config.DungeonGuildDungeon mDGD;
    public NuggetsPanel nParent;

    public UIButton btnBt;
    public GameObject boxEffect;


    private int mState;

    /// <summary>
    /// Row is chosen by boxStr parsed as an integer, column by state; e.g. row 0, state 2 gives
    /// "TJ_TB_07".
    /// </summary>
    private static List<List<string>> iconPathList = new List<List<string>>()
    { 
        new List<string>(){"TJ_TB_06","TJ_TB_06","TJ_TB_07"},
        new List<string>(){"TJ_TB_04","TJ_TB_04","TJ_TB_05"},
        new List<string>(){"TJ_TB_02","TJ_TB_02","TJ_TB_03"}
    };


    public void setInfo(Config.DungeonGuildDungeon dgd, int type,bool isCur,int state)//type为0为怪, 1为宝箱
    {
        mDGD = dgd;
        mType = type;
        mState = state;

        var active = type == 0;// 怪

        nUiTex.gameObject.SetActive(active);
        effect.gameObject.SetActive(active);
        nBox.gameObject.SetActive(!active);

        // mIsCanClick is consulted only for monsters.
        mIsCanClick = isCur;
        if (type == 0)
        {
            btnBt.tweenTarget = nUiTex.gameObject;
            string strPath = "UI/Texture/Login/" + dgd.bossStr;
            Texture t = Resources.Load(strPath) as Texture;
            nUiTex.mainTexture = t;
            if (!isCur)
            {
                nUiTex.color = Color.grey;
                btnBt.isEnabled = false;
                effect.gameObject.SetActive(false);
            }
            else
            {
                nUiTex.color = Color.white;
                btnBt.isEnabled = true;
                effect.gameObject.SetActive(true);
            }
        }
        else
        {
            Int32 tryParseValue = 0;
            // A failed parse leaves 0, so the first row is used. boxStr must parse to 0–2 and
            // state must be 0–2, or the indexing throws.
            Int32.TryParse(dgd.boxStr, out tryParseValue);
            string boxSpriteName = NuggetsBt.iconPathList[tryParseValue][state];
            if (state == 0)
            {
                nBox.color = Color.gray;
            }
            else
            {
                nBox.color = Color.white;
            }
            nBox.spriteName = boxSpriteName;
            // The box effect is shown only for state 1.
            boxEffect.SetActive(state == 1);
        }
    }

    private void OnClick()
    {
        // Greyed monsters ignore clicks, while boxes always forward to the parent.
        if (mType == 0 && !mIsCanClick)
        {
            return;
        }
        nParent.ClickNuggetsBt(mType, mDGD, mState);
        // After the parent has been told, the sprite is set to the claimed column locally, without
        // waiting for a reply.
        if (mType == 1 && mState == (int)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_CAN_GET)
        {
            if (ManagerTemplate<ItemManager>.instance.isBackpackFull())
            {
                TipsManager.ShowTip((int)TipsManager.TIPS_TYPE.MSG_BaseBackpackFull);
            }
            else
            {
                Int32 tryParseValue = 0;
                Int32.TryParse(mDGD.boxStr, out tryParseValue);
                nBox.color = Color.white;
                nBox.spriteName = NuggetsBt.iconPathList[tryParseValue][(int)NetProtocol.GuildNuggetRewardState.GUILD_NUGGET_REWARD_STATE_GET];
            }
        }
    }

}
