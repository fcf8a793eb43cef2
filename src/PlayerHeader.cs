/*
 * Builds and maintains a player's overhead display: the name label, HP bar, guild name,
 * achievement title and fight mark, plus VIP, card, team and stone icons attached under the name
 * label. InitHeader runs UpdateBlood, UpdatePlayerName and UpdateTitleHeader in that order on the
 * stored PlayerVO, and later calls repeat these when the player's state or the scene changes.
 * Widgets are created lazily through PlayerViewFactory or Pool and then hidden, shown or
 * repositioned in place. ResetHeader sends every widget back to the pool and nulls its field, so
 * the next update rebuilds it. Name colours come from NGUI colour tags chosen by PK value, camp
 * buffs and, in battle scenes, kingdom.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using static AnimationResData;

public class PlayerHeader : MonoBehaviour, IAvatarHeader
{
    private UILabel TxtPlayerName;
    private UISlider BarHP;
    private UISprite fightMark;
    private UISprite kingTitle;
    private UISprite rankTitle;
    private UIWidget achieveTitle;

    private UILabel guildName;
    private GameObject VIPView;

    private PlayerVO playerVO;

    /// <summary>
    /// Rebuilt by each UpdateTitleHeader: maps each title type to the scene id of the first title
    /// of that type, so later titles of the same type are ignored.
    /// </summary>
    private Dictionary<int, string> titleDict = new Dictionary<int, string>();

    /// <summary>
    /// Whether the last colour pick put the name in the red PK range; this lets GetRedPosionPanel
    /// act only on the change into red.
    /// </summary>
    private bool isRedName;

    /// <summary>
    /// Set when UpdateTitleHeader runs outside a battle scene. UpdatePlayerName then only reshows
    /// the titles instead of rebuilding them. ResetHeader clears it.
    /// </summary>
    private bool isTitleHeaderInited = false;

    /// <summary>
    /// Holder for the stone icon under the name label; it exists only in battle scenes while
    /// MineCount is positive.
    /// </summary>
    private GameObject stoneParent;

    private GameObject TeamView;
    private GameObject CardView;

    /// <summary>
    /// Must run before the other update methods, because they read playerVO without a null check;
    /// the HP bar and name are placed before titles are stacked above them.
    /// </summary>
    public void InitHeader(PlayerVO data)
    {
        playerVO = data;
        UpdateBlood();
        UpdatePlayerName();
        UpdateTitleHeader();
    }

    private void CreatePlayerHPBar()
    {
        BarHP = PlayerViewFactory.CreatePlayerHPBar(this.transform);
    }

    public void OutlookSet_PK()
    {
        ResetHeader();
        ShowHPBar(true);
        // After ResetHeader this field is null, so the else branch recreates the label; the HP bar
        // is forced visible whatever the HP.
        if (TxtPlayerName)
        {
            TxtPlayerName.gameObject.SetActive(true);
        }
        else
        {
            TxtPlayerName = PlayerViewFactory.CreatePlayerName(this.transform);
        }
    }

    public void UpdateBlood()
    {
        
        // The bar shows for the local player, for a player below full HP, or for one whose view
        // has IsShowTargetEffect set; a full-HP stranger has it hidden.
        if (PlayerManager.instance.isMe(playerVO))
        {
            ShowHPBar(true);
        }
        else if (playerVO.curHP < playerVO.maxHP)
        {
            ShowHPBar(true);
        }
        else if (playerVO.playerView.IsShowTargetEffect)
        {
            ShowHPBar(true);
        }
        else
        {
            ShowHPBar(false);
        }

        if (BarHP != null)
        {
            // Fill is the HP fraction, e.g. 300 of 1200 HP gives 0.25.
            BarHP.value = (playerVO.curHP * 1f) / (playerVO.maxHP * 1f);
        }

        //坐骑玩家血条上移
        if (playerVO.isRide)
        {
            // Lifts the whole header 20 units while riding and returns it to the origin otherwise.
            this.transform.localPosition = Vector3.up * 20;
        }
        else
        {
            this.transform.localPosition = Vector3.zero;
        }
    }

    private void ShowHPBar(bool isShow)
    {
        // The bar is created only when it is asked to show, so a player who never needed it has no
        // bar object.
        if (BarHP == null)
        {
            if (isShow)
            {
                CreatePlayerHPBar();
            }
        }

        if (BarHP != null)
        {
            // SetActive is called only when the current state differs from the request.
            if (BarHP.gameObject.activeInHierarchy != isShow)
            {
                BarHP.gameObject.SetActive(isShow);
            }
        }
    }

    /// <summary>
    /// Toggles only the title-row widgets that exist; the name label, HP bar and icons are left
    /// alone.
    /// </summary>
    private void SetShowTitle(bool isShow)
    {
        if (fightMark != null)
        {
            fightMark.gameObject.SetActive(isShow);
        }
        if (kingTitle != null)
        {
            kingTitle.gameObject.SetActive(isShow);
        }
        if (rankTitle != null)
        {
            rankTitle.gameObject.SetActive(isShow);
        }
        if (achieveTitle != null)
        {
            achieveTitle.gameObject.SetActive(isShow);
        }
        if (guildName != null)
        {
            guildName.gameObject.SetActive(isShow);
        }
    }

    public void UpdatePlayerName(string suffix = "")
    {
        if (TxtPlayerName == null)
        {
            TxtPlayerName = PlayerViewFactory.CreatePlayerName(this.transform);
        }
        // In guild manor and camp war scenes an attack or defense camp buff replaces the caller's
        // suffix; with neither buff the caller's suffix is kept.
        if (MapSceneManager.IsInGuildManorScene || MapSceneManager.IsInCampWarScene)
        {
            if (playerVO.buffVO.hasBuffByType((long)BuffManager.BUFF_Kind.Camp_Attack))
            {
                suffix = "[攻方]";
            }
            else if (playerVO.buffVO.hasBuffByType((long)BuffManager.BUFF_Kind.Camp_Defense))
            {
                suffix = "[守方]";
            }
        }
        // The NGUI [-] tag closes the colour tag opened by GetTxtPlayerNameWithColor.
        TxtPlayerName.text = GetTxtPlayerNameWithColor() + playerVO.nickName + suffix + "[-]";
        //VIP等级标记
        if (playerVO.playerInfo.vip > 0)
        {
            // The VIP icon is placed before the card icon, because ShowCardView positions itself
            // from an active VIP icon.
            ShowVIP();
        }
        else
        {
            if(VIPView != null)
                Pool.Recycle(VIPView.gameObject,"VIP");
            VIPView = null;
        }

        // A card id of 0 or less recycles the icon under its pool key and clears the field.
        if (playerVO.playerView.CardCfgID > 0)
        {
            ShowCardView(playerVO.playerView.CardCfgID);
        }
        else
        {
            if(CardView!=null)
                Pool.Recycle(CardView.gameObject, "CardIcon");
            CardView = null;
        }

        // The team icon appears only for players in the local player's team; a team_id of 0 never
        // shows it, even when the local id is also 0.
        if (playerVO.playerInfo.team_id > 0 && playerVO.playerInfo.team_id == PlayerManager.me.team_id)
        {
            ShowTeamView();
        }
        else
        {
            if (TeamView != null)
            {
                Pool.Recycle(TeamView.gameObject, "TEAM");
            }
            TeamView = null;
        }

        // Battle scenes hide the title row and overwrite the name built above with a kingdom form:
        // name, server number and one of two fixed labels, chosen by Kingdom 1 or any other value.
        // The name uses the first colour when the player shares the hero's kingdom and red
        // otherwise.
        if (MapSceneManager.instance.getCurMapInfo().sceneType == (int)MapSceneInfo.MapSceneType.Battle)
        {
            SetShowTitle(false);
            string title = playerVO.Kingdom == 1 ? "龙卫" : "虎卫";
            string color = PlayerManager.heroVO.Kingdom == playerVO.Kingdom ? "[21b3ff]" : "[ff0000]";
            TxtPlayerName.text = color + playerVO.nickName + "[S"+playerVO.ServerNO+"."+title + "][-]";
            //VIP等级标记
            if (playerVO.playerInfo.vip > 0)
            {
                ShowVIP();
            }

            //气运之石
            if (playerVO.MineCount <= 0)
            {
                // With no stones the holder is destroyed and the method returns here, so the fixed
                // scene-id override at the end is not reached in this case.
                Destroy(stoneParent);
                stoneParent = null;
                return;
            }
            // The holder is built once, 95 units above the name; its own UISprite is removed so
            // that only the child stone sprite shows, at 1.2 scale.
            if (stoneParent == null)
            {
                stoneParent = Pool.Get("StoneParent", ResConfig.CARD_ICON_VIEW, TxtPlayerName.transform);
                stoneParent.name = "StoneParent";
                stoneParent.gameObject.transform.localPosition = Vector3.up*95f;
                Destroy(stoneParent.GetComponent<UISprite>());
                GameObject stone = Pool.Get("Stone", ResConfig.CARD_ICON_VIEW, stoneParent.gameObject.transform);
                stone.name = "Stone";
                stone.transform.localScale = Vector3.one*1.2f;
                stone.GetComponent<UISprite>().spriteName = "BF_TB_24";
            }
        }
        else
        {
            // Outside battle, titles are reshown if they were built before, or built now.
            if (isTitleHeaderInited)
            {
                SetShowTitle(true);
            }
            else
            {
                UpdateTitleHeader();
            }
            // Zeroing MineCount and recycling the holder clears any stone state when the player
            // leaves a battle scene.
            playerVO.MineCount = 0;
            if (stoneParent != null)
            {
                Pool.Recycle(stoneParent.gameObject,false);
                stoneParent = null;
            }
        }

        #region  跨服3V3 修改显示名称
        // One fixed scene id replaces the whole name text, colour tags included, with a fixed
        // string.
        if (MapSceneManager.instance.getCurMapInfo().sceneId == 5010002)
        {
            TxtPlayerName.text = "PK之王争夺者";
        }
        #endregion
    }

    /// <summary>
    /// Reuses the pooled card icon and re-enables it on each call.
    /// </summary>
    private void ShowCardView(int cardID)
    {
        if (CardView == null)
        {
            CardView = Pool.Get("CardIcon", ResConfig.CARD_ICON_VIEW, TxtPlayerName.transform);
            CardView.name = "CardIcon";
        }

        CardView.gameObject.SetActive(true);
        // Card id 2 picks one sprite; any other positive id picks the other.
        CardView.GetComponent<UISprite>().spriteName = cardID==2?"ZJM_AN_91":"ZJM_AN_90";
        // The icon sits 10 units left of the name's left edge, e.g. x -60 for a 100-wide label, or
        // 10 units left of the VIP icon while that icon is active.
        float x = (-TxtPlayerName.width / 2 - 10);
        if (VIPView != null && VIPView.gameObject.activeInHierarchy)
        {
            x = (VIPView.transform.localPosition.x - 10);
        }
        CardView.transform.localScale = new Vector3(0.6f, 0.6f, 0);
        CardView.transform.localPosition = new Vector3(x, 2, 0);
    }

    private void ShowTeamView()
    {
        if (TeamView == null)
        {
            TeamView = Pool.Get("TEAM", ResConfig.TEAM_VIEW, TxtPlayerName.transform);
            TeamView.name = "TEAM";
        }

        TeamView.gameObject.SetActive(true);
        // Places the team icon 5 units past the name's right edge, e.g. x 55 for a 100-wide label.
        float x = (TxtPlayerName.width / 2 + 5);
        TeamView.transform.localPosition = new Vector3(x, 2, 0);
    }

    private void ShowVIP()
    {
        if (VIPView == null)
        {
            VIPView = Pool.Get("VIP", "UI/Prefab/Chat/VIP", TxtPlayerName.transform);
            VIPView.name = "VIP";
            VIPView.transform.localScale = new Vector3(0.8f, 0.8f, 0);
        }

        VIPView.gameObject.SetActive(true);

        VIPView.GetComponent<VipIconView>().setVipLV(playerVO.playerInfo.vip);

        // Half the label's scaled width, e.g. width 100 at x scale 1 gives 50.
        float x = (TxtPlayerName.transform.localScale.x * TxtPlayerName.width / 2);

        // With that 50, levels below 10 sit at x -83 and levels 10 and up at -100.
        if (playerVO.playerInfo.vip < 10)
        {
            VIPView.transform.localPosition = new Vector3(-x - 33, 2, 0);
        }
        else
        {
            VIPView.transform.localPosition = new Vector3(-x - 50, 2, 0);
        }
    }

    /// <summary>
    /// Returns the opening colour tag for the name and updates isRedName as a side effect.
    /// </summary>
    private string GetTxtPlayerNameWithColor()
    {
        string result = string.Empty;
        // Above redNameLimit is red; from yellowNameLimit through redNameLimit is yellow; below
        // that is white. With limits of 50 and 100, a PK value of 100 is yellow and 101 is red.
        if (playerVO.PKValue > GameConfig.redNameLimit)
        {
            result = "[ff0000]";
            // Called before isRedName is set, so the panel check sees the previous state and acts
            // only on the change into red.
            GetRedPosionPanel();
            isRedName = true;
        }
        else if (playerVO.PKValue >= GameConfig.yellowNameLimit && playerVO.PKValue <= GameConfig.redNameLimit)
        {
            result = "[ffff00]";
            isRedName = false;
        }
        else
        {
            result = "[ffffff]";
            isRedName = false;
        }

        // In camp scenes the hero's own camp buff decides the colour, with defense checked first:
        // a player who shares the hero's buff is [21b3ff] and any other is red. A hero with
        // neither buff keeps the PK colour.
        if (MapSceneManager.IsInGuildManorScene || MapSceneManager.IsInCampWarScene)
        {
            if (PlayerManager.heroVO.buffVO.hasBuffByType((long) BuffManager.BUFF_Kind.Camp_Defense))
            {
                if (playerVO.buffVO.hasBuffByType((long)BuffManager.BUFF_Kind.Camp_Defense))
                {
                    result = "[21b3ff]";
                }
                else
                {
                    result = "[ff0000]";
                }
            }
            else if (PlayerManager.heroVO.buffVO.hasBuffByType((long)BuffManager.BUFF_Kind.Camp_Attack))
            {
                if (playerVO.buffVO.hasBuffByType((long)BuffManager.BUFF_Kind.Camp_Attack))
                {
                    result = "[21b3ff]";
                }
                else
                {
                    result = "[ff0000]";
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 更新称号头顶
    /// </summary>
    public void UpdateTitleHeader()
    {
        // The battle return happens before isTitleHeaderInited is set, so the first
        // UpdatePlayerName outside battle builds the titles.
        if (MapSceneManager.instance.getCurMapInfo().sceneType == (int)MapSceneInfo.MapSceneType.Battle)
        {
            return;
        }
        // The achievement title is hidden first and shown again only if a title value is found
        // below.
        if (achieveTitle != null)
        {
            if (achieveTitle.gameObject.activeInHierarchy)
            {
                achieveTitle.gameObject.SetActive(false);
            }
        }
        // The header counts as built even when TitleList is null; that early return leaves the
        // guild name and fight mark as they were.
        isTitleHeaderInited = true;

        OutlookPopertyList titleList = playerVO.TitleList;

        if (titleList == null)
        {
            return;
        }

        titleDict.Clear();

        string titleValue = string.Empty;

        bool isShowText = true;

        // Only the first title of each type is kept, but titleValue and isShowText come from the
        // last newly kept entry: with titles of types 1, 2 and 1, the type-2 title is shown. A
        // text title gives its colour tag plus name, and a sprite title gives its scene id.
        foreach (int title in titleList.extra_data)
        {
            Config.Titlecfg data = PlayerManager.instance.GetTitleCfg(title);
            if (!titleDict.ContainsKey(data.type))
            {
                titleDict.Add(data.type, data.titleSceneId);
                isShowText = data.isText == 1;
                if (isShowText)
                {
                    titleValue = data.color + data.name;
                }
                else
                {
                    titleValue = data.titleSceneId;
                }
            }
        }

        // Widgets stack upward from 76: a guild name takes 11 units, a text title 11, a sprite
        // title 0.55 of its atlas height, and the fight mark its own height. A guild name plus a
        // text title puts the fight mark at 98.
        float posY = 76.0f;

        if (playerVO.HasGuild())
        {
            if (guildName == null)
            {
                guildName = PlayerViewFactory.CreateGuildName(this.gameObject.transform);
            }
            if (!guildName.gameObject.activeInHierarchy)
            {
                guildName.gameObject.SetActive(true);
            }

            // A guild matching the local player's guild name gets a highlight colour; other guilds
            // are white.
            if (PlayerManager.me.guild_name == playerVO.guildName)
            {
                guildName.text = "[1cfcff]<" + playerVO.guildName + ">";
            }
            else
            {
                guildName.text = "[ffffff]<" + playerVO.guildName + ">";
            }
            guildName.transform.localPosition = Vector3.up * posY;
            posY += 11.0f;
        }
        else if (guildName != null && guildName.gameObject.activeInHierarchy)
        {
            guildName.gameObject.SetActive(false);
        }

        if (titleValue != string.Empty)
        {

            if (isShowText)
            {
                // A widget of the other kind is recycled so that the factory receives null; the
                // cast passes the existing widget only when its type already matches.
                if (achieveTitle != null && achieveTitle is UISprite)
                {
                    Pool.Recycle(achieveTitle.gameObject, false);
                    achieveTitle = null;
                }

                this.achieveTitle = PlayerViewFactory.CreatePlayerTitle(this.gameObject.transform, this.achieveTitle as UILabel, titleValue);

                // Vector3.right moves the title 1 unit right of the stacking column.
                this.achieveTitle.transform.localPosition = Vector3.up * posY + Vector3.right;
                posY += 11.0f;
            }
            else
            {
                if (achieveTitle != null && achieveTitle is UILabel)
                {
                    Pool.Recycle(achieveTitle.gameObject, false);
                    achieveTitle = null;
                }

                this.achieveTitle = PlayerViewFactory.CreatePlayerTitle_Sprite(this.gameObject.transform, this.achieveTitle as UISprite, titleValue);

                this.achieveTitle.transform.localPosition = Vector3.up * posY + Vector3.right;
                // Sprite titles advance the stack only when the atlas holds the named sprite; a
                // 40-high sprite adds 22.
                UISpriteData data = (this.achieveTitle as UISprite).GetAtlasSprite();
                if (data!=null)
                {
                    posY += (this.achieveTitle as UISprite).GetAtlasSprite().height * 0.55f;
                }
            }

            if (!this.achieveTitle.gameObject.activeInHierarchy)
            {
                this.achieveTitle.gameObject.SetActive(true);
            }


        }
        else if (achieveTitle != null && achieveTitle.gameObject.activeInHierarchy)
        {
            achieveTitle.gameObject.SetActive(false);
        }


        //战力申请
        if (playerVO.IsShowedFightMark)
        {
            if (fightMark == null)
            {
                fightMark = PlayerViewFactory.CreateFightMark(this.gameObject.transform);
            }
            if (!fightMark.gameObject.activeInHierarchy)
            {
                fightMark.gameObject.SetActive(true);
            }
            // The fight mark sits on top of whatever was stacked before it.
            fightMark.transform.localPosition = Vector3.up * posY;
            posY += fightMark.height;
        }
        else if (fightMark != null && fightMark.gameObject.activeInHierarchy)
        {
            fightMark.gameObject.SetActive(false);
        }
    }

    public void ResetHeader()
    {
        // Clearing this makes the next UpdatePlayerName rebuild the titles instead of only
        // reshowing them.
        isTitleHeaderInited = false;
        if (BarHP != null)
        {
            // The bar is refilled before recycling, so a reused bar starts full.
            BarHP.value = 1;
            Pool.Recycle(BarHP.gameObject, false);
            BarHP = null;
        }

        if (stoneParent != null)
        {
            Pool.Recycle(stoneParent.gameObject, false);
            stoneParent = null;
        }

        if (CardView != null)
        {
            Pool.Recycle(CardView.gameObject,"CardIcon");
        }
        CardView = null;

        if (VIPView != null)
        {
            Pool.Recycle(VIPView.gameObject, "VIP");
        }
        VIPView = null;

        if (TeamView != null)
        {
            Pool.Recycle(TeamView.gameObject, "TEAM");
        }
        TeamView = null;

        if (fightMark != null)
        {
            Pool.Recycle(fightMark.gameObject, false);
        }
        fightMark = null;

        if (kingTitle != null)
        {
            Pool.Recycle(kingTitle.gameObject, false);
        }
        kingTitle = null;

        if (rankTitle != null)
        {
            Pool.Recycle(rankTitle.gameObject, false);
        }
        rankTitle = null;

        if (achieveTitle != null)
        {
            Pool.Recycle(achieveTitle.gameObject, false);
        }
        achieveTitle = null;

        if (guildName != null)
        {
            Pool.Recycle(guildName.gameObject, false);
        }
        guildName = null;

        if (TxtPlayerName != null)
        {
            Pool.Recycle(TxtPlayerName.gameObject, false);
        }
        TxtPlayerName = null;
    }

    public void SetColor(Color color)
    {
        // Color.black means no change: the name and bar keep their current colours.
        if (color != Color.black)
        {
            if (TxtPlayerName != null)
            {
                TxtPlayerName.color = color;
            }
            if (BarHP != null)
            {
                BarHP.foregroundWidget.color = color;
                BarHP.backgroundWidget.color = color;
            }
        }
    }

    private void GetRedPosionPanel()
    {
        // Opens the panel only for the local player and only when the previous colour pick was not
        // red.
        if (playerVO.playerID == PlayerManager.me.id && !isRedName)
        {
            UIManager.instance .ShowUIPanel("UI/Prefab/Backpack/RedPosionPanel");
        }
    }
}
