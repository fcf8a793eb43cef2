/*
 * Draws one fighter in the turn-based fight: body, weapon and wing animations loaded through
 * TurnBasedAniFollow, a name with VIP icon, stacked title sprites, an HP bar and, for career 200,
 * a pooled buff effect. Init takes player or monster data, sets HP to full and loads the look. For
 * players the default clothes load first, and outlook entries then replace parts and titles. SetHP
 * drives the bar and, at zero or below, switches TurnBasedAniController to DIE, while Reset and
 * FightOver hide optional parts and return pooled effect sprites.
 */
using UnityEngine;
using System.Collections.Generic;
using NetProtocol;
using PrireLin.Managers;
using Config;

public class TurnBasedPlayerView : MonoBehaviour {
    public tk2dSprite body;
    public tk2dSprite weapon;
    public tk2dSprite wing;
    public tk2dSprite shadow;

    public GameObject BEffectLayer;
    public GameObject UEffectLayer;

    public UILabel playerName;
    public UILabel guildName;
    public UISprite kingTitle;
    public UISprite rankTitle;
    public UISprite achiveTitle;
    public UISlider hpBar;

    public GameObject header;
    public PlayerAllInfo playerInfo;

    Vector3 HeaderOriginalPos;
    Vector3 OriginalWingPos;
    Vector3 OriginalPos;

    /// <summary>
    /// Maps title type to sprite name. UpdateTitleView draws types 1, 2 and 3, and only the first
    /// title of each type from an outlook entry is kept.
    /// </summary>
    Dictionary<int, string> titleDict = new Dictionary<int,string>();

    List<GameObject> TitleViewList = new List<GameObject>();

    /// <summary>
    /// Pooled buff for career 200. It is created once, kept across fights by toggling it active,
    /// and left out when ResetEffectLayer recycles sprites.
    /// </summary>
    GameObject BuffEffectOBJ;
    AnimationFollow aniFollow;
    GameObject VIPView;

    tk2dSpriteAnimator bodyAnimator;

    TurnBasedAniController AniControl;

    /// <summary>
    /// Caches the header and wing positions and the components that Init and SetHP use later.
    /// </summary>
    void Awake() {
        HeaderOriginalPos = header.transform.localPosition;
        OriginalWingPos = wing.transform.localPosition;

        AniControl = GetComponent<TurnBasedAniController>();
        bodyAnimator = body.GetComponent<tk2dSpriteAnimator>();
    }

    /// <summary>
    /// HP currently shown on the bar; updateHP subtracts damage from it.
    /// </summary>
    long curHP;

    public void Init(PlayerAllInfo info, bool isMonster = false, string monConfigID = ""){
        playerInfo = info;
        // Every Init starts the bar full, whatever the hp field of the info says.
        curHP = info.hp_lim;
        this.updateHP();

        this.UpdatePlayerName();

        if (!isMonster) {
            // Default clothes come from the newest clothes ID for career and sex; sex 1 loads from
            // the male animation path, any other value from the female path.
            string resID = "s_" + ManagerTemplate<ItemManager>.instance.getNewerClothesID(playerInfo.career, playerInfo.sex);
            body.GetComponent<TurnBasedAniFollow>().UpdatePartView(resID, playerInfo.sex != 1 ?
    ResConfig.HERO_WOMEN_ANI_PATH + resID + "/" : ResConfig.HERO_MAN_ANI_PATH + resID + "/", AnimationResData.AniType.clothes);

            this.InitOutlookInfo();

            // Only career 200 shows the buff; switching to another career hides a buff left from
            // an earlier fight.
            if (playerInfo.career == 200) {
                if (BuffEffectOBJ == null) {
                    this.CreateBuff();
                } else {
                    BuffEffectOBJ.gameObject.SetActive(true);
                }
            } else if(BuffEffectOBJ != null && BuffEffectOBJ.gameObject.activeInHierarchy) {
                BuffEffectOBJ.gameObject.SetActive(false);
            }

        } else {
            // For monsters the config ID serves as both the resource ID and the path.
            body.GetComponent<TurnBasedAniFollow>().UpdatePartView(monConfigID, monConfigID, AnimationResData.AniType.monster);
        }
    }

    /// <summary>
    /// Takes the effect from the pool, sorts it at order 12 and swaps in the animation library from
    /// the loaded prefab before parenting it under UEffectLayer.
    /// </summary>
    void CreateBuff() {
        this.BuffEffectOBJ = Pool.Get(ResConfig.MAP_BODY_BUFF_EFFECT);
        tk2dSpriteAnimator sp = this.BuffEffectOBJ.GetComponent<tk2dSpriteAnimator>();
        tk2dSprite spri = this.BuffEffectOBJ.GetComponent<tk2dSprite>();
        spri.SortingOrder = 12;

        GameObject res = Pool.GetPrefab("Animation/Effect/121101_3_animation") as GameObject;
        this.BuffEffectOBJ.name = "10001";
        sp.Library = res.GetComponent<tk2dSpriteAnimation>();
        NGUITools.AddChild(UEffectLayer, this.BuffEffectOBJ);
    }

    /// <summary>
    /// Returns early when outlook_property is null, even for the local player. For the local
    /// player, matched by reference to PlayerManager.me, the entries come from heroVO.OutLookDict
    /// instead of the array.
    /// </summary>
    void InitOutlookInfo() {
        if (playerInfo.outlook_property == null)
            return;

        if (playerInfo == PlayerManager.me) {
            foreach (OutlookPopertyList item in PlayerManager.heroVO.OutLookDict.Values) {
                UpdatePlayerOutLook(item);
            }
        } else {
            for (int i = 0; i < playerInfo.outlook_property.Length; i++) {
                OutlookPopertyList item = playerInfo.outlook_property[i];
                UpdatePlayerOutLook(item);
            }
        }
        
    }

    /// <summary>
    /// Loads "Animation/{path}/{resID}_animation" and swaps the part's animation library. An empty
    /// resID returns false without loading, and a missing prefab sends an error log and returns
    /// false.
    /// </summary>
    public bool UpdatePartView(tk2dSpriteAnimator part, string resID, string path) {
        if (resID != "" ) {
            UnityEngine.Object res = Pool.GetPrefab("Animation/" + path + "/" + resID + "_animation");
            if (res != null) {
                part.Library = ((GameObject)res).GetComponent<tk2dSpriteAnimation>();
                return true;
            } else {
                ErrorLogManager.instance.SendErrorLog("PlayerView UpdatePartView Resource Miss Error Path:" + "Animation/" + path + "/" + resID + "_animation");//资源丢失错误日志
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 设置玩家外观 
    /// </summary>
    /// <param name="item"></param>
    public void UpdatePlayerOutLook(OutlookPopertyList item) {
        long curGoodsID = 0;

        if (item != null) {
            curGoodsID = item.cfg_id;

            if (item.fashion_id != 0) {
                curGoodsID = item.fashion_id;
            }
        }

        bool modelSettingSuccess = false;
        if (item.property_id == 47) {
            Goodscfg csfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(curGoodsID);
            string clothesID = "s_" + ManagerTemplate<ItemManager>.instance.getNewerClothesID(playerInfo.career, playerInfo.sex);
            if (csfg != null) {
                clothesID = csfg.sceneResId;
                modelSettingSuccess = body.GetComponent<TurnBasedAniFollow>().UpdatePartView(clothesID,
    (playerInfo.sex != 1) ?ResConfig.HERO_WOMEN_ANI_PATH + clothesID + "/" : ResConfig.HERO_MAN_ANI_PATH + clothesID + "/", AnimationResData.AniType.clothes);
            }
            // The part is activated even when no config was found or loading failed.
            body.gameObject.SetActive(true);
        } else if (item.property_id == 46) {
            Goodscfg csfg = ManagerTemplate<ItemManager>.instance.GetGoodsCfg(curGoodsID);
            string weapon_ModelID = "";
            if (csfg != null) {
                weapon_ModelID = csfg.sceneResId;
                modelSettingSuccess = weapon.GetComponent<TurnBasedAniFollow>().UpdatePartView(weapon_ModelID, ResConfig.WEAPON_ANI_PATH + weapon_ModelID + "/", AnimationResData.AniType.weapon);
            }
            weapon.gameObject.SetActive(true);
        } else if (item.property_id == 50) {
            Wingcfgnew wingcfg = ManagerTemplate<WingManager>.instance.GetWingcfgnew(curGoodsID);
            string WingResName = "";
            if (wingcfg != null) {
                // The wing name is the second underscore-separated piece of panelResourceId, so
                // "w_12" gives "s_12", loaded from the folder named by sceneResourceId.
                WingResName = wingcfg.panelResourceId.Split('_')[1];
                wing.GetComponent<TurnBasedAniFollow>().bPlayerIsWarrior = (playerInfo.career == 100);
                modelSettingSuccess = wing.GetComponent<TurnBasedAniFollow>().UpdatePartView("s_" + WingResName, ResConfig.WING_ANI_PATH + wingcfg.sceneResourceId + "/", AnimationResData.AniType.wing);
                
                // For sex 1 the wing sits at the origin; for any other value it is moved 4 units
                // down.
                if (playerInfo.sex == 1) {
                    wing.gameObject.transform.localPosition = Vector3.zero;
                } else {
                    wing.gameObject.transform.localPosition = Vector3.zero + Vector3.down * 4f;
                }
            }
            wing.gameObject.SetActive(true);
        } else if (item.property_id == 49) {
            // Titles are rebuilt from scratch on each property-49 entry; extra_data holds title
            // config IDs.
            titleDict.Clear();
            foreach (int id in item.extra_data) {
                Titlecfg titleCfg = ManagerTemplate<PlayerManager>.instance.GetTitleCfg(id);
                if (!titleDict.ContainsKey( titleCfg.type)) {
                    titleDict.Add(titleCfg.type, titleCfg.titleSceneId);
                }
            }
            UpdateTitleView();
        }
    }

    /// <summary>
    /// Looks up AnimationFollow on first access and caches it.
    /// </summary>
    public AnimationFollow partAniFollow {
        get {
            if (aniFollow == null)
                aniFollow = this.gameObject.GetComponent<AnimationFollow>();
            return aniFollow;
        }
    }

    /// <summary>
    /// Stacks titles upward from height 95 at 0.6 scale: type 3 lowest, then 2, then 1. Each step
    /// adds half the scaled sprite height, minus 3 for overlap on types 2 and 1. Example: type 3
    /// with height 50 at 95 moves curHeight to 110; type 2 with height 40 is placed at 119, and
    /// curHeight becomes 131.
    /// </summary>
    void UpdateTitleView() {
        float curHeight = 95f;

        guildName.gameObject.SetActive(false);

        if(titleDict.ContainsKey(3)) {
            if(!achiveTitle.gameObject.activeInHierarchy)
                achiveTitle.gameObject.SetActive(true);

            achiveTitle.spriteName = titleDict[3];
            achiveTitle.MakePixelPerfect();
            achiveTitle.transform.localScale = Vector3.one * 0.6f;
            achiveTitle.transform.localPosition = Vector3.up * curHeight;
            curHeight += achiveTitle.height / 2 * 0.6f - 0f;
        } else if(achiveTitle != null && achiveTitle.gameObject.activeInHierarchy) {
            achiveTitle.gameObject.SetActive(false);
        }

        if (titleDict.ContainsKey(2)) {
            if (!rankTitle.gameObject.activeInHierarchy)
                rankTitle.gameObject.SetActive(true);

            rankTitle.spriteName = titleDict[2];
            rankTitle.MakePixelPerfect();
            rankTitle.transform.localScale = Vector3.one * 0.6f;
            curHeight += rankTitle.height / 2 * 0.6f - 3f;
            rankTitle.transform.localPosition = Vector3.up * curHeight;
            curHeight += rankTitle.height / 2 * 0.6f - 0f;
        } else if (rankTitle != null && rankTitle.gameObject.activeInHierarchy) {
            rankTitle.gameObject.SetActive(false);
        }

        if (titleDict.ContainsKey(1)) {
            if(!kingTitle.gameObject.activeInHierarchy)
                kingTitle.gameObject.SetActive(true);

            kingTitle.spriteName = titleDict[1];
            kingTitle.MakePixelPerfect();
            kingTitle.transform.localScale = Vector3.one * 0.6f;
            curHeight += kingTitle.height / 2 * 0.6f - 3f;
            kingTitle.transform.localPosition = Vector3.up * (curHeight - 3f);
        } else if (kingTitle != null && kingTitle.gameObject.activeInHierarchy) {
            kingTitle.gameObject.SetActive(false);
        }
    }

    public void UpdatePlayerName(string title = "") {
        playerName.text =  playerInfo.nick_name;

        // The VIP icon appears for any vip level above 0 and is hidden otherwise.
        if(playerInfo.vip > 0) {
            ShowVIP();
        } else if(VIPView != null) {
            VIPView.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Creates the icon once under the name label. It sits left of the name by half the label width
    /// plus 33, or plus 50 for two-digit levels.
    /// </summary>
    void ShowVIP() {
        if(VIPView == null) {
            VIPView = Pool.Get("VIP", "UI/Prefab/Chat/VIP", playerName.transform);
            VIPView.name = "VIP";
            VIPView.transform.localScale = new Vector3(0.8f, 0.8f, 0);
        }
        VIPView.gameObject.SetActive(true);
        VIPView.GetComponent<VipIconView>().setVipLV(playerInfo.vip);
        float VIPWidth = playerName.width/2;
        if(playerInfo.vip<10){
			VIPView.transform.localPosition = new Vector3(-VIPWidth-33,2,0);
		}else{
			VIPView.transform.localPosition = new Vector3(-VIPWidth-50,2,0);
		}
    }

    //回收特效物体
    void ResetEffectLayer(GameObject effectLayer) {
        tk2dSprite[] sprites = effectLayer.GetComponentsInChildren<tk2dSprite>(true);

        foreach(tk2dSprite item in sprites) {
            if(BuffEffectOBJ != item.gameObject)
                Pool.Recycle(item.gameObject, false);
        }
    }

    /// <summary>
    /// Clears leftover effects each time the view is enabled.
    /// </summary>
    void OnEnable() {
        ResetEffectLayer(UEffectLayer);
    }

    /// <summary>
    /// Hides the wing, weapon, titles, guild label and buff; the body stays active for the next
    /// Init.
    /// </summary>
    public void Reset() {
        ResetEffectLayer(UEffectLayer);

        if(BuffEffectOBJ != null) {
            BuffEffectOBJ.gameObject.SetActive(false);
        }

        wing.gameObject.SetActive(false);
        weapon.gameObject.SetActive(false);

        kingTitle.gameObject.SetActive(false);
        rankTitle.gameObject.SetActive(false);
        achiveTitle.gameObject.SetActive(false);
        guildName.gameObject.SetActive(false);
    }

    /// <summary>
    /// With the default 0 this only refreshes the bar from curHP.
    /// </summary>
    public void updateHP(long hurtValue = 0) {
        SetHP(curHP - hurtValue);
    }

    /// <summary>
    /// The bar shows curHP / hp_lim, so 300 of 1000 gives 0.3. At zero or below the buff is hidden,
    /// the death animation plays and the effect layer is recycled.
    /// </summary>
    public void SetHP(long value) {
        curHP = value;
        hpBar.value = curHP * 1f / playerInfo.hp_lim;

        if(curHP <= 0) {
            if (BuffEffectOBJ != null) {
                BuffEffectOBJ.gameObject.SetActive(false);
            }

            AniControl.changeActionStatus(PlayerAniConifg.actionStatus.DIE);
            ResetEffectLayer(UEffectLayer);
        }
    }

    public bool IsDead() {
        return curHP == 0;
    }

    /// <summary>
    /// The parameter marks the losing side, whose bar is zeroed before the view is reset and
    /// deactivated.
    /// </summary>
    public void FightOver(bool IsDead) {
        if(IsDead)
            this.hpBar.value = 0;
        Reset();
        this.gameObject.SetActive(false);
    }
}
