/*
 * Displays one selected rare-wear item with its image, lock state, fragment cost, unlock condition
 * and properties, alongside the list of all items. Each enable posts an info request. The reply
 * arrives through RareWearMediator into nRareWearListShow, which stores it, resolves the selected
 * config and calls nRefreshPanel. The chosen item is shared with other code through
 * CrossServiceBattleManager.ChoiceRareWear. isCanUp, set during a refresh or in SuipiComp, gates
 * the upgrade button.
 */
using ApplicationFacade = PureMVC.Patterns.Facade;
using Config;
using PrireLin.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;

public class RareWearView : UIViewBase
{
    public TextureAssetLoader nRareWearTex;
    public UISprite nLockSp;
    public UIButton nGotoMainLineBt;
    public UIButton nPraticeBt;
    public UIButton nMainTexDesBt;
    public RareWearListView nRareWearListView;
    public RareWearPropertyInfo nRareWearProperty;
    public UILabel nCurrentSuipitxt;
    public UILabel nNeedSuipitxt;
    public UILabel nMainLineStartstxt;
    public GameObject unActiveObj;
    public GameObject ActiveObj_CurrentHave;
    public GameObject ActiveObj_NeedSuipian;
    public GameObject nMostTextureObj;
    public GameObject nEffectGroupObj;
    public GameObject nTips;
    public UISprite nMoneySp_1;
    public UISprite nMoneySp_2;
    public TweenPosition nTween;
    public GameObject EffectObj;
    /// <summary>
    /// Holds the last full server reply. GetTrueResp searches it, so lookups return null until the
    /// first reply arrives.
    /// </summary>
    private GodArmorResp nRareWearResp;
    private bool isCanUp = false;
    private GodArmorInfo _resp;
    private GodEquipData _cfginfo;
    /// <summary>
    /// Id and level of the item shown last, both -1 until something has been shown. They are used
    /// to detect a level change of the same item.
    /// </summary>
    private int effect_id = -1;
    private int effect_lv = -1;




    void Start()
    {
        Pool.GetComponent<UIEventListener>(nGotoMainLineBt.gameObject).onClick = GotoMainlineBt;
        Pool.GetComponent<UIEventListener>(nPraticeBt.gameObject).onClick = ClickPracticeBt;
        Pool.GetComponent<UIEventListener>(nMainTexDesBt.gameObject).onClick = ClickDesBt;
    }
    void ClickDesBt(GameObject go)
    {
        if (ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear != null)
        {
            string _str = ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear.desc;
            // The description stores line breaks as @, which are converted to newlines here for
            // the tooltip.
            _str = _str.Replace('@', '\n');
            TextTip.show(_str, nTips.transform.parent, nTips.transform.localPosition, true);
        }
       
    }

    

    void GotoMainlineBt(GameObject go)
    {
        if (_resp == null)
        {
            return;
        }
        string nStr = string.Empty;
        // A locked item sends the chapter from its first recast condition (1 when there is none)
        // with #10 appended. An unlocked item sends 100#10.
        if (_resp.active_status == 0)
        {
            int chapter = 1;
            if (ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear != null 
                && ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear.recastCondition.Count>0)
            {
                chapter = ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear.recastCondition[0].chater;
            }
            nStr = chapter + "#10";//#10 屏蔽龙穴
        }
        else
        {
            nStr = "100#10";
        }
        CloseParam close = new CloseParam();
        close.name = "UI/Prefab/BackPack/RoleComPanel";
        // "5" is the index of the rare-wear tab in the button list of RoleComPanel, the panel this
        // close parameter names.
        close.funEx = "5";
        ManagerTemplate<UIManager>.instance.ShowUIPanel("UI/Prefab/Dungeons/DungeonsPanel", true, nStr, 0, close, 100);
       
        // RoleComPanel.RestClone reads this flag on its next refresh to hide the role model once,
        // then clears it.
        ManagerTemplate<CrossServiceBattleManager>.instance.isNeedHideRole = true;
    }

    void ClickPracticeBt(GameObject go)
    {
        // The upgrade request is posted only when the last cost check passed; otherwise a shortage
        // tip is shown.
        if (isCanUp)
        {
            ApplicationFacade.Instance.SendNotification(RareWearCommand.NAME, null, RareWearNotes.RARE_WEAR_PRATICE_REQ);
        }
        else
        {
            TipsManager.ShowTip("神甲碎片不足，无法升级.");
        }
        
    }

    

    void OnEnable()
    {
        // Fresh data is requested every time the view becomes active. The reply comes back through
        // RareWearMediator into nRareWearListShow.
        ApplicationFacade.Instance.SendNotification(RareWearCommand.NAME, null, RareWearNotes.RARE_WEAR_INFO_REQ);
    }

    public void nRefreshPanel(GodEquipData cfg)
    {

        if (cfg != null)
        {
            _cfginfo = cfg;
            // The config only describes the item. Its live state (level, status, stars) comes from
            // the stored reply, and nothing below runs if the reply lacks this id.
            _resp = GetTrueResp(cfg.id);
            if (_resp != null)
            {
                // The level-up effect plays only when the same item is shown again at a different
                // level. Example: last shown id 3 at level 2, now id 3 at level 3, so a copy of
                // EffectObj is spawned. Switching to id 4 just records id 4 and its level.
                if (effect_id != -1 && effect_lv != -1 && effect_id == _resp.id && effect_lv != _resp.lv)
                {
                    GameObject effGo = (GameObject)GameObject.Instantiate(EffectObj);
                    effGo.transform.parent = EffectObj.transform.parent;
                    effGo.transform.localPosition = EffectObj.transform.localPosition;
                    effGo.transform.localScale = EffectObj.transform.localScale;
                    effGo.SetActive(true);
                    effGo.GetComponent<RareEffectDestroy>().SetGo();
                }
                effect_id = _resp.id;
                effect_lv = _resp.lv;
                    nRareWearTex.SetAsset(cfg.image);
                    ManagerTemplate<AniResManager>.instance.SetItemIcon(nMoneySp_1, "299986");
                    ManagerTemplate<AniResManager>.instance.SetItemIcon(nMoneySp_2, "299986");
                    nCurrentSuipitxt.text = PlayerManager.me.god_armor.ToString();
                    if (cfg.costCurrencys.Count > 0)
                    {
                        string numColorStr = "[00ff00]";
                        // Compares owned fragments with the first cost entry. For example, 30
                        // owned against 50 needed gives false and a red number.
                        isCanUp = PlayerManager.me.god_armor >= cfg.costCurrencys[0].num;
                        if (!isCanUp)
                        {
                            numColorStr = "[ff0000]";
                        }
                        nNeedSuipitxt.text = numColorStr + cfg.costCurrencys[0].num.ToString() + "[-]"; 
                    }
                    if (cfg.recastCondition.Count > 0)
                    {
                        // Type 1 shows star progress in a chapter. Type 2 treats starNum as a
                        // dungeon id and shows that dungeon's scene name. The text is left
                        // unchanged if either lookup fails.
                        if (cfg.recastCondition[0].type == 1)
                        {
                            nMainLineStartstxt.text = "[ffc47e]第[-][fffc00]"+cfg.recastCondition[0].chater+"[-][ffc47e]章获得[-][fffc00]"+ _resp.current_star + "/" + cfg.recastCondition[0].starNum + "[-][ffc47e]星可解锁[-]";//DungeonTemplate
                        } else if (cfg.recastCondition[0].type == 2)
                        {
                            DungeonTemplate _dungeon = ManagerTemplate<DungeonManager>.instance.GetDungeonData(cfg.recastCondition[0].starNum);
                            if (_dungeon != null)
                            {
                                SceneTemplate _scene = ManagerTemplate<MapSceneManager>.instance.getMapInfo(_dungeon.sceneId);
                                if (_scene != null)
                                {
                                    nMainLineStartstxt.text = "[ffc47e]通关第[-][fffc00]" + cfg.recastCondition[0].chater + "[-][ffc47e]章[-][fffc00]【"+_scene.sceneName+"】[-][ffc47e]可解锁[-]";
                                }
                            }
                            
                        }
                    }

                    // The upgrade button and the cost only show for an active item below max
                    // level. At max level, nMostTextureObj shows instead.
                    if (_resp.active_status == 1 && _resp.lv < _resp.max_lv)
                    {
                        nPraticeBt.gameObject.SetActive(true);
                        ActiveObj_NeedSuipian.SetActive(true);
                    }
                    else
                    {
                        nPraticeBt.gameObject.SetActive(false);
                        ActiveObj_NeedSuipian.SetActive(false);
                    }
                    nMostTextureObj.SetActive(_resp.active_status == 1 && (_resp.lv >= _resp.max_lv));
                    nEffectGroupObj.SetActive(_resp.active_status == 1);
                // Status 0 gives the locked look (black image, lock icon, no tween), and status 1
                // the unlocked one. Any other value leaves these objects as they were.
                if (_resp.active_status == 0)
                {
                    nLockSp.gameObject.SetActive(true);
                    nTween.enabled = false;
                    nRareWearTex.GetComponent<UITexture>().color = Color.black;
                    unActiveObj.SetActive(true);
                    ActiveObj_CurrentHave.SetActive(false);
                    nGotoMainLineBt.SetButtonLabel("前   往");
                }
                else if (_resp.active_status == 1)
                {
                    nLockSp.gameObject.SetActive(false);
                    nTween.enabled = true;
                    nRareWearTex.GetComponent<UITexture>().color = Color.white;
                    unActiveObj.SetActive(false);
                    ActiveObj_CurrentHave.SetActive(true);
                    nGotoMainLineBt.SetButtonLabel("主线掉落");
                }

                nRareWearProperty.SetInfo(cfg, _resp);
               
            }
        } 
    }

    public void SuipiComp()
    {
        // Only the fragment texts are refreshed, using the config kept by the last nRefreshPanel,
        // without rebuilding the panel.
        nCurrentSuipitxt.text = PlayerManager.me.god_armor.ToString();
        if (_cfginfo != null)
        {
            if (_cfginfo.costCurrencys.Count > 0)
            {
                isCanUp = PlayerManager.me.god_armor >= _cfginfo.costCurrencys[0].num;
                string numColorStr = "[00ff00]";
                if (!isCanUp)
                {
                    numColorStr = "[ff0000]";
                }
                nNeedSuipitxt.text = numColorStr + _cfginfo.costCurrencys[0].num.ToString() + "[-]";
            }
        }
    }

    public void nRareWearListShow(GodArmorResp resp)
    {
        nRareWearResp = resp;
        if (nRareWearListView != null && nRareWearResp != null)
        {
            GodArmorInfo _wearInfo = NewestWear(nRareWearResp);
            GodEquipData _godEquipData;
            // If nothing is chosen yet, the newest active item at its current level becomes the
            // shared choice. Otherwise the existing choice is reloaded at the level in this reply,
            // so an upgrade shows the new level's config.
            if (ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear == null)
            {
                _godEquipData = ManagerTemplate<CrossServiceBattleManager>.instance.GetCfgByIDandLV(_wearInfo.id, _wearInfo.lv);
                ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear = _godEquipData;
            }
            else
            {
                GodArmorInfo _wearTrueInfo = GetTrueResp(ManagerTemplate<CrossServiceBattleManager>.instance.ChoiceRareWear.id);
                _godEquipData = ManagerTemplate<CrossServiceBattleManager>.instance.GetCfgByIDandLV(_wearTrueInfo.id, _wearTrueInfo.lv);
            }
            nRareWearListView.SetInfo(nRareWearResp);
            nRefreshPanel(_godEquipData);
            Shine();
        }
    }

    public void Shine()
    {
        nRareWearListView.Shine();
    }

    /// <summary>
    /// 选择最靠前激活中最近的装备
    /// </summary>
    GodArmorInfo NewestWear(GodArmorResp resp)
    {
        // Returns the last item with status 1; for example, statuses 1,1,0 give index 1. With no
        // active item it falls back to index 0.
        int index = 0;
        for (int i = 0; i < resp.item_infos.Length; i++)
        {
            if (resp.item_infos[i].active_status == 1)
            {
                index = i;
            }
        }
        return resp.item_infos[index];
    }

    /// <summary>
    /// 提供一个ID，返回真实的Resp数据
    /// </summary>
    /// <param name="id"></param>
    GodArmorInfo GetTrueResp(int id)
    {
        if (nRareWearResp != null)
        {
            // A linear search that returns the first item with the id, or null.
            for (int i = 0; i < nRareWearResp.item_infos.Length; i++)
            {
                if (nRareWearResp.item_infos[i].id == id)
                {
                    return nRareWearResp.item_infos[i];
                }
            }
        }
        return null;
    }
}
